/*
 * Passes the server's "ZhaoXianClent" notification on to listeners. The mediator subscribes to
 * that one name; when it arrives, it hides the loading indicator and raises the static
 * ZhaoXianMeatorEvent with the notification body.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

public class ZhaoXianMeDiator : PureMVC.Patterns.Mediator
{
    /// <summary>
    /// 使用哪个Mediator
    /// </summary>
    /// <param name="key"></param>
    public ZhaoXianMeDiator(String key)
    {
        m_mediatorName = key;
    }

    public static event ZhaoXianMeatorDelegate ZhaoXianMeatorEvent;
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> notifications = new List<string>();
            notifications.Add("ZhaoXianClent");
            return notifications;
        }
    }
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // It acts only when this instance was created with the key "ZhaoXianClent". A mediator
        // built with any other key ignores the notification and leaves the loading indicator
        // alone.
        if (m_mediatorName != notification.Name)
        {
            return;
        }
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "ZhaoXianClent":
                if (ZhaoXianMeatorEvent != null)
                {
                    ZhaoXianMeatorEvent(notification.Body);
                }
                break;
        }
    }

    public delegate void ZhaoXianMeatorDelegate(params object[] data);
}
