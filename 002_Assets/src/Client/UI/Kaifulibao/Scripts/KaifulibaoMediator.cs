/*
 * Drives a Lua-backed UI from PureMVC notifications: the data notification requests the UI and
 * initialises its control with the VO, and the award notification sends an "UpdateAward" message
 * to that control.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

public class KaifulibaoMediator : Mediator
{
    public KaifulibaoMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("GET_KAIFULIBAOAWARD");
            list.Add("GET_KAIFULIBAODATA");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "GET_KAIFULIBAODATA":
                // The UI is requested first, then the VO is handed to KaifulibaoControl under the
                // key "vo" through InitAndData.
                GUIManage.Instance.RequestFirstUI("KaifulibaoUI");
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["vo"] = (KaifulibaoInfoVO)notification.Body;
                LuaUIControl.Instance["KaifulibaoControl"].InitAndData(dic);     
                break;
            case "GET_KAIFULIBAOAWARD":
                LuaUIControl.Instance["KaifulibaoControl"].GetComponent<NGUILuaBehaviour>().SendLuaMessage("UpdateAward");
                break;		
        }
    }
}
