/*
 * Opens the target UI with its MuBiaoInfoVO when data arrives and tells the target control to
 * refresh awards on the award notification, clearing the loading state first.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

public class MubiaoMediator : Mediator
{
    public MubiaoMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("GET_MUBIAOAWARD");
            list.Add("GET_MUBIAODATA");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "GET_MUBIAODATA":
                game.util.Dictionary dic = new game.util.Dictionary();
                // The VO reaches RequestFirstUI under the key "vo"; a body of another type makes
                // the cast throw.
                dic["vo"] = (MuBiaoInfoVO)notification.Body;
                GUIManage.Instance.RequestFirstUI("MuBiaoUI", dic);
                break;
            case "GET_MUBIAOAWARD":
                mubiaoControl.Instance.UpdateAward();
                break;
        }
    }
}
