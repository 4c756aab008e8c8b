/*
 * Forwards WuXue notifications to their controllers after clearing the loading spinner: EQUIP_INIT
 * refreshes WuXueControl when it is open, WUXUE_ZHUANGBEI hands a skill list to DiZiAboutControl,
 * and WUXUE_LEVEL passes a boolean result to WuXueLevelCallBack.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.log;


public class WuXueMediator : Mediator
{
    public WuXueMediator(String key)
    {
        m_mediatorName = key;
    }


    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("EQUIP_INIT");
            list.Add("WUXUE_ZHUANGBEI");
            list.Add("WUXUE_LEVEL");

            return list;

        }
    }

    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "EQUIP_INIT":
                if (WuXueControl.Instance != null)
                {
                    WuXueControl.Instance.UpdateData(notification.Body);
                }
                break;
            case "WUXUE_ZHUANGBEI":
                // Requires DiZiAboutControl to be open and Body to be a List<HeroPlayerSkillVO>.
                DiZiAboutControl.Instance.UpdateDiZiSkills((List<HeroPlayerSkillVO>)notification.Body);
                break;
            case "WUXUE_LEVEL":
                Loading.Instance.isLoading(false);
                WuXueControl.Instance.WuXueLevelCallBack((bool)notification.Body);
                break;
        }
    }

}
