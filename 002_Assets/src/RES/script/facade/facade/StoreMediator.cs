/*
 * Routes store notifications to the store screens: init messages hand their body, tagged with a
 * panel name, to StoreControl.UpdateData, and update messages cast the body to
 * game.util.Dictionary for the matching StoreControl method. StoreControl cases are skipped when
 * the store is not open, so their data is dropped. The YUANSHEN pair works apart from
 * StoreControl, opening or updating YuanShenStoreUI and clearing the loading spinner, and
 * UPDATA_YANBAO refreshes both the VIP recharge view and the store.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using game.facade.data;
using game.model.vo.goods;
using game.log;
using game.model.vo.HeroPlayer;


public class StoreMediator : Mediator
{
    public StoreMediator(String key)
    {
        m_mediatorName = key;
    }


    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("JUXIANZHUANG_INIT");
            list.Add("LIBAO_INIT");
            list.Add("STORE_INIT");
            list.Add("STORE_UPDATA");
            list.Add("LIBAO_UPDATA");
            list.Add("UPDATA_YANBAO");
            list.Add("JUXIANZHUANG_UPDATA");
            list.Add("YUANSHEN_INIT");
			list.Add("YUANSHEN_UPDATA");

            return list;

        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "JUXIANZHUANG_INIT":
                if (StoreControl.Instance != null)
                {
                    // The string names the store tab to fill: "RecruitPanel" here, "GiftsPanel"
                    // and "StorePanel" in the other init cases.
                    StoreControl.Instance.UpdateData("RecruitPanel", notification.Body);
                }
                break;
            case "JUXIANZHUANG_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.RecruitUpdata((game.util.Dictionary)notification.Body);
                }
                break;
            case "LIBAO_INIT":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.UpdateData("GiftsPanel", notification.Body);
                }
                break;
            case "YUANSHEN_INIT":
                Loading.Instance.isLoading(false);
                game.util.Dictionary items = new game.util.Dictionary();
                // The cast requires a List<SC_LBGoodsVO> body, which is wrapped under "data" for
                // the new YuanShenStoreUI.
                items["data"] = (List<SC_LBGoodsVO>)notification.Body;
                GUIManage.Instance.RequestFirstUI2("YuanShenStoreUI", items);
                break;
            case "STORE_INIT":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.UpdateData("StorePanel", notification.Body);
                }
                break;
            case "STORE_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.storeUpdata((game.util.Dictionary)notification.Body);
                }
                break;
            case "LIBAO_UPDATA":
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.giftsUpdata((game.util.Dictionary)notification.Body);
                }
                break;
            case "YUANSHEN_UPDATA":
                Loading.Instance.isLoading(false);
                if (YuanShenStoreUI.instance != null)
                {
                    YuanShenStoreUI.instance.UpdataData((game.util.Dictionary)notification.Body);
                }
                break;
            case "UPDATA_YANBAO":
                // The VIP recharge view refreshes only when VipControl exists and its GameObject
                // is active; the store refresh below does not depend on it.
                if (VipControl.Instance != null && VipControl.Instance.gameObject.activeSelf)
                {
                    VipControl.Instance.showCZ();
                }
                if (StoreControl.Instance != null)
                {
                    StoreControl.Instance.setYb();
                }
                break;
				
        }
    }

}
