/*
 * Opens the QiyuUI panel on OPEN_QIYU, and only when no QiYuControl instance exists, so repeated
 * requests do not stack a second panel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class QiYuMediator : Mediator
{
    public QiYuMediator(string key)
    {
        m_mediatorName = key;
    }
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("OPEN_QIYU");
            return list;

        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OPEN_QIYU":
                if (QiYuControl.Instance == null)
                {
                    GUIManage.Instance.RequestFirstUI2("QiyuUI");
                }
                break;
        }
    }
}
