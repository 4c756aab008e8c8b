/*
 * Registration strategy: doAction forwards the payload as a REGIST_USER_C notification on the net
 * facade, and isLoadLogin does nothing.
 */
using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
namespace game.model.netip.loginProxy
{
    public class BaseRegistProxy : ILoginProxy
    {
        public void isLoadLogin()
        {
        }

        public void doAction(object obj)
        {
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.REGIST_USER_C, obj);
        }
    }
}
