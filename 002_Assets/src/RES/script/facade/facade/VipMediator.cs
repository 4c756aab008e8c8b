/*
 * Handles VIP and recharge notifications: opens VipUI on demand and switches it to the VIP or
 * recharge view, forwards init and YUEKA data to VipControl, and starts payment for a chosen
 * recharge item. Payment depends on the platform type: one type gets extra custom info appended,
 * another pays through the SDK helper, and the rest call onPay on the current Android activity.
 * guideVipUpdate is a separate helper that may set the guide index from the hero's VIP list.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using game.model.vo.goods;
using game.facade.data;
using game.model.vo.HeroPlayer;

public class VipMediator : Mediator
{
    public VipMediator(String key)
    {
        m_mediatorName = key;
    }


    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("OPEN_VIP");
            list.Add("OPEN_CHONGZHI");
            list.Add("UPDATA_VIP");
            list.Add("OPNE_CHONGZHI_INIT");
            list.Add("CALL_THREE_CHONGZHI_PANEL");
            list.Add("YUEKA");

            return list;

        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OPEN_VIP":
                Debug.Log("VipFacade.OPEN_VIP==>");
                if (VipControl.Instance == null)
                {
                    // showVip on the next line reads VipControl.Instance right after the request,
                    // so the request must have set it by the time it returns.
                    GUIManage.Instance.RequestFirstUI2("VipUI");
                }
                VipControl.Instance.showVip();
                break;
            case "OPEN_CHONGZHI":
                Debug.LogError("VipFacade.OPEN_CHONGZHI==>");
                // With ShutDownCharge set, the recharge view is not opened at all.
                if (ResourceLoader.instance.ShutDownCharge)
                {
                    //关闭充值
                    break;
                }
                if (VipControl.Instance == null)
                {
                    GUIManage.Instance.RequestFirstUI2("VipUI");
                }
                VipControl.Instance.showCZ();
                break;
            case "UPDATA_VIP":
                Debug.LogError("VipFacade.UPDATA_VIP==>");
                if (VipControl.Instance != null)
                {
                    VipControl.Instance.UpdateData();
                }
                break;
            case "OPNE_CHONGZHI_INIT":
                if (VipControl.Instance != null)
                {
                    VipControl.Instance.showCZInit(notification.Body);
                }
                break;
            case "CALL_THREE_CHONGZHI_PANEL":
                showThreeChongPanel(notification.Body);
                break;
            case "YUEKA":
                // Body must be a boxed bool, and VipControl.Instance is used without a check, so
                // VipUI must already be open.
                VipControl.Instance.ShowYueka((bool)notification.Body);
                break;
        }
    }

    private void showThreeChongPanel(object obj)
    {
        SC_ChongZhiVO goods = (SC_ChongZhiVO)obj;

        // For this platform type costomInfo becomes the school's campName, a comma, then the
        // callback URI; a campName of "A" gives "A," followed by the URI.
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.QIHOO360)
        {
            string callbackUri = "http://203.0.113.56:8001/erating/q360/payment";
            // The hero proxy's Data is cast to SchoolInfoVO to read campName.
            SchoolInfoVO schoolInfo = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            goods.costomInfo = schoolInfo.campName + "," + callbackUri;
        }

        Debug.LogError("订单号：" + goods.dingdanNum);

        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
        {
            YiJieSDKHelper.Instance.YiJieSDKPay(goods);
        }
        else
        {
            // Reaches the running Android activity through UnityPlayer's static currentActivity
            // field.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); //获取当前运行的android.app.Activity

            // The arguments go in this fixed order and must match the parameter list of onPay on
            // the Java side.
            jo.Call("onPay", goods.dingdanNum, goods.goodIdStr, goods.goodCountNumStr, goods.goodName, goods.xianJiaNumStr, goods.costomInfo);
        }
    }

    /// <summary>
    /// Runs only while the stored guide value for "36" is 0; the first VIP entry at level 0 with
    /// giftStatus 2 sets GuideManager.NowIndex to 36 and ends the scan, and with no such entry
    /// nothing changes.
    /// </summary>
    public void guideVipUpdate()
    {
        if (DataManager.GetGuild("36") == 0)
        {
            var list = KindUtil.GetHeroInfo().vipList;
            foreach (com.game.common.game.model.vo.vip.VipInfoVO child in list.Values)
            {
                if (child.viplevel == 0 && child.giftStatus == 2)
                {
                    GuideManager.NowIndex = 36;
                    return;
                }
            }
        }
    }
}
