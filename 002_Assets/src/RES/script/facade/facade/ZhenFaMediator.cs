/*
 * Forwards ZhenFa, Manoeuver and xiaohuoban notifications to the singleton controllers of those
 * screens, clearing the loading spinner first for every one. Most cases call their controller
 * without a null check, so they assume the matching screen is already open; only
 * REFRESH_ChuZhanShenJia checks first. GET_XIAOHUOBANDATA also switches the Manoeuver panel to its
 * XiaoHuoBan tab before loading data.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using game.facade.data;
using UnityEngine;



public class ZhenFaMediator : Mediator
{
    public ZhenFaMediator(String key)
    {
        m_mediatorName = key;
    }


    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("REFURBISH");
            list.Add("ZHENFA_ZHUANGBEI");
            list.Add("ZHENFA_LVUPRETURN");
            list.Add("GET_XIAOHUOBANDATA");
            list.Add("XIAOHUOBAN_SHANGZHEN");
            list.Add("REFRESH_XIAOHUOBANDATA");
            list.Add("REFRESH_ChuZhanShenJia");
            return list;

        }
    }

    public override void HandleNotification(INotification notification)
    {

        Loading.Instance.isLoading(false);

        switch (notification.Name)
        {
            case "REFURBISH":
                ManoeuverControl.Instance.UpdateData();
                break;
            case "ZHENFA_ZHUANGBEI":
                ZhenFa.Instance.UpdateSelectZhenFa();
                break;
            case "ZHENFA_LVUPRETURN":
                ZhenFaLvUp.Instance.ZhenFaLevelCallBack((bool)notification.Body);
                break;
            case "GET_XIAOHUOBANDATA":
                var gamePanel = GUIManage.Instance.transform.Find("Manoeuver(Clone)");
                if(gamePanel != null) {
                    // Shows the XiaoHuoBan child and hides BuZhen and ZhenFa so only that tab is
                    // visible; the data update below runs even when the panel is missing.
                    gamePanel.FindChild("XiaoHuoBan").gameObject.SetActive (true);
                    gamePanel.FindChild("BuZhen").gameObject.SetActive (false);
                    gamePanel.FindChild("ZhenFa").gameObject.SetActive (false);
                }
                    
                xiaohuoban.Instance.UpdateData((xiaohuobanVO)notification.Body);
                break;
            case "XIAOHUOBAN_SHANGZHEN":
                // SHANGZHEN and REFRESH_XIAOHUOBANDATA both end in ReSetData with a xiaohuobanVO
                // body.
                xiaohuoban.Instance.ReSetData((xiaohuobanVO)notification.Body);
                break;
            case "REFRESH_XIAOHUOBANDATA":
                xiaohuoban.Instance.ReSetData((xiaohuobanVO)notification.Body);
                break;
            case "REFRESH_ChuZhanShenJia":
                if (ManoeuverControl.Instance != null)
                {
                    ManoeuverControl.Instance.UpdateShenjia();
                }
                break;
        }
    }
}
