/*
 * Default login strategy: isLoadLogin only writes a log line, and doAction forwards the payload as
 * a LOGIN_GAME_C notification on the net facade. getProxy makes a new instance on each call and
 * stores it in the static proxy field, which RenRenLoginProxy shares. getRegistProxy hands out a
 * new BaseRegistProxy.
 */
using game.log;

using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;


namespace game.model.netip.loginProxy
{
    public class BaseLoginProxy : ILoginProxy
    {
        protected static ILoginProxy proxy;
        public BaseLoginProxy()
        {
        }

        public static ILoginProxy getProxy()
        {
            proxy = new BaseLoginProxy();
            return proxy;
        }

        public virtual void isLoadLogin()
        {
            Log.log("LoadFacadeCMD.NETLOAD ");
        }

        public virtual void doAction(object obj)
        {
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.LOGIN_GAME_C, obj);
        }

        internal static ILoginProxy getRegistProxy()
        {
            return new BaseRegistProxy();
        }
    }
}
