/*
 * Lazily created singleton that routes outgoing login or registration payloads to the matching
 * ILoginProxy. The constructor picks both proxies once from a hard-coded mark that matches no
 * special case, so BaseLoginProxy and BaseRegistProxy are used.
 */
using game.model.netip.loginProxy;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade.net;
using game.facade;

namespace game.model.netip
{
    public class LoginProxy
    {
        private static LoginProxy instance;
        private ILoginProxy loginProxy;
        private ILoginProxy registProsy;
        public bool regist;
        public string sId;
        public LoginProxy()
        {
            string mark = "google";
            this.loginProxy = LinkProxyManager.getLoginProxy(mark);
            registProsy = LinkProxyManager.getRegistProxy(mark);
        }

        public static LoginProxy getSelf()
        {
            if (instance == null)
            {
                instance = new LoginProxy();
            }
            return instance;
        }

        public void doLoadLogin()
        {
            this.loginProxy.isLoadLogin();
        }


        public void sendData(object obj)
        {
            // regist works once per setting: set it true before a registration send, and this call
            // clears it, so the next sendData goes to login again.
            if (regist)
            {
                regist = false;
                registProsy.doAction(obj);
                return;
            }
            this.loginProxy.doAction(obj);
        }
    }
}
