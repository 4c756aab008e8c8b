/*
 * Relays disciple-related PureMVC notifications to their UI controllers after clearing the loading
 * state: a success message with a panel refresh, a data reload, or fetching a disciple by id,
 * while Return_Failure does nothing.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

public class DiZiMediator : Mediator
{
    public DiZiMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("TuPo_Success");
            list.Add("ChuanGong_Success");
            list.Add("HunPoZhaoMu_Success");
            list.Add("Return_Failure");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "TuPo_Success":
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.TuPoSucced));
                DiZiControl.Instance.UpdatePanel();
                break;
            case "ChuanGong_Success":
                // Passes an empty argument array, so the reload does not use the notification
                // body.
                DiZiChuanGongCtroler.Instance.UpdateData(new object[0]);
                break;
            case "HunPoZhaoMu_Success":
                // The body must be a boxed int id; any other type throws InvalidCastException on
                // unboxing.
                int id = (int)notification.Body;
                DiZiControl.Instance.GetDiZi(id);
                break;
            case "Return_Failure":
                break;
        }
    }
}
