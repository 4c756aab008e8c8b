/*
 * Mediator for the LunJian screens that turns server notifications into UI work: it opens or
 * refreshes lujianUI, feeds ranking data to LunJianPaiMingControl, builds the disciple list for
 * diziAboutUI, and passes award, honor, challenge-count and ZhengBa data to the matching
 * controllers. Every notification first clears the loading spinner, whichever case follows.
 * ArrayList bodies are read by position, so senders must keep the element order and types each
 * case expects.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using System.Collections;
using game.model.vo.HeroPlayer;
using UnityEngine;
using game.util;
using game.facade.data;
using game.log;


public class LunJianMediator : Mediator
{
    /// <summary>
    /// The key becomes the mediator name, which must be unique within the facade it is registered
    /// in.
    /// </summary>
    public LunJianMediator(String key)
    {
        m_mediatorName = key;
    }
    /// <summary>
    /// Cached ZhengBa panel; Unity's overloaded == reports a destroyed GameObject as null, so a
    /// closed panel is requested again on the next refresh.
    /// </summary>
    GameObject luunjianZhengBaPanel;
    public override List<String> ListNotificationInterests
    {
        get
        {
            List<String> list = new List<String>();
            //init
            list.Add("UPDATE_PLAYER");
            //架势排名
            list.Add("SET_PAIMING_DATA");
            //查看地子信息
            list.Add("VIEW_DIZI_INFO");
            //领取奖励
            list.Add("AWARD_BACK");
            //刷新荣誉
            list.Add("REFRESH_HONOR");
            //刷新剩余挑战次数
            list.Add("REFRESH_LUNJIAN_COUNT");
            list.Add("REFRESH_LUNJIAN_ZHENGBA");
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "UPDATE_PLAYER":
                // Opens lujianUI with the body under "data" when no instance is present; otherwise
                // the open panel's controller updates in place.
                if (GUIManage.Instance.transform.Find("lujianUI(Clone)") == null)
                {
                    game.util.Dictionary items = new game.util.Dictionary();
                    items["data"] = notification.Body;
                    GUIManage.Instance.RequestFirstUI("lujianUI", items);
                }
                else
                {
                    LunJianControl.Instance.UpdateData(notification.Body);
                }
                break;
            case "SET_PAIMING_DATA":
                LunJianPaiMingControl.Instance.UpdateData(notification.Body);
                break;
            case "VIEW_DIZI_INFO":
                ArrayList list = (ArrayList)notification.Body;
                game.util.Dictionary items2 = new game.util.Dictionary();
                Dictionary<int, HeroPlayerInfoVO> dizilist = new Dictionary<int, HeroPlayerInfoVO>();
                // Each element must be a HeroPlayerInfoVO; entries are keyed by showId, and
                // Dictionary.Add throws on a repeated showId.
                for (int i = 0; i < list.Count; i++)
                {
                    HeroPlayerInfoVO heroinfo = (HeroPlayerInfoVO)list[i];

                    dizilist.Add(heroinfo.showId, heroinfo);
                }
                // diziAboutUI receives the disciples under "otherList" and "lunjian" as its type,
                // and the texture background is hidden afterwards.
                items2["otherList"] = dizilist;
                items2["type"] = "lunjian";
                GUIManage.Instance.RequestFirstUI2("diziAboutUI", items2);
                PublicBGCtroler.instance.HideTheTextureBG();
                break;
            case "AWARD_BACK":
                ArrayList args = (ArrayList)notification.Body;

                // args[0] must be a boxed bool and args[1] a boxed int.
                LunJianControl.Instance.updateAward((bool)args[0], (int)args[1]);
                break;

            case "REFRESH_HONOR":
                ArrayList honerList = (ArrayList)notification.Body;

                // Element 0 is the old honor and element 1 the new one; the update is skipped once
                // LunJianControl.isDestroy is set.
                int old_honor = (int)honerList[0];
                int new_honor = (int)honerList[1];
                if (!LunJianControl.isDestroy)
                {
                    LunJianControl.Instance.showHonor(old_honor, new_honor);
                }

                break;

            case "REFRESH_LUNJIAN_COUNT":
                ArrayList countList = (ArrayList)notification.Body;
                if (LunJianControl.Instance != null)
                {
                    // Both elements are boxed ints, passed in the same order.
                    LunJianControl.Instance.updateTiaoZhanCount((int)countList[0], (int)countList[1]);
                }
                break;
            case "REFRESH_LUNJIAN_ZHENGBA":
                //刷新界面
                Dictionary<int, ArrayList> itemList2 = (Dictionary<int, ArrayList>)(notification.Body);
                if (luunjianZhengBaPanel ==null)
                {
                    luunjianZhengBaPanel = GUIManage.Instance.RequestFirstUI2("LunjianPaimingUI");
                }
                LunJianZhengBaControl panelScript = luunjianZhengBaPanel.GetComponent<LunJianZhengBaControl>();
                panelScript.UpdateData(itemList2);
                // After the ZhengBa panel is filled, the LunJian main view is hidden with
                // isShow(false).
                LunJianControl.Instance.isShow(false);
                break;
        }
    }

}
