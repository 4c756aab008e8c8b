/*
 * A PureMVC mediator that listens for the "WuLinPuFacede" notification and hands the list of
 * WuLinPuItem entries in its body to the WuLinPuController singleton for display.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class WuLinPuMeDiator : Mediator
{
    public WuLinPuMeDiator(string key) 
    {
        m_mediatorName = key;
    }

    static Dictionary<string, int> ke = null;
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("WuLinPuFacede");
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Work happens only when the key given to the constructor equals the notification name, so
        // an instance built with any other key ignores everything.
        if (this.m_mediatorName != notification.Name)
        {
            return;
        }

        switch (notification.Name)
        {
            case "WuLinPuFacede":
                List<WuLinPuItem> list = (List<WuLinPuItem>)notification.Body;
                WuLinPuController.instance.UpdateDataUI(list);
                break;
        }

    }
}
