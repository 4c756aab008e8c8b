/*
 * Static factories that turn an id string into the proxy objects for links, login, registration,
 * actions and PaiHangBang. Each call creates a fresh instance through the chosen class's static
 * factory, so ActionProxy and LoginProxy cache the result themselves to keep one object. Ids are
 * matched exactly and case-sensitively, and a null or unknown id takes the default branch.
 */
using game.model.netip.linkProxy;
using game.model.netip.loginProxy;
using game.model.netip.actionProxy;
using game.model.netip.paiHangBangProxy;

namespace game.model.netip
{
    public class LinkProxyManager
    {
        public LinkProxyManager()
        {
        }

        /// <summary>
        /// The id is ignored: every call returns a new OverProxy, whose isHuoDongOver always
        /// reports true.
        /// </summary>
        public static IPaiHangBangProxy getPaiHangBangProxy(string id)
        {
            IPaiHangBangProxy proxy;
            proxy = OverProxy.getProxy();
            return proxy;
        }

        public static ILinkProxy getProxy(string id)
        {
            ILinkProxy proxy;
            // Every listed id and the default branch all produce a BaseLinkProxy, so the listed
            // cases behave exactly like an unknown id.
            switch (id)
            {
                case "renren":
                    proxy = BaseLinkProxy.getProxy();
                    break;
                case "6711":
                    proxy = BaseLinkProxy.getProxy();
                    break;
                case "360":
                    proxy = BaseLinkProxy.getProxy();
                    break;
                case "56":
                    proxy = BaseLinkProxy.getProxy();
                    break;
                case "huoyan":
                    proxy = BaseLinkProxy.getProxy();
                    break;
                default:
                    proxy = BaseLinkProxy.getProxy();
                    break;
            }
            return proxy;
        }

        public static ILoginProxy getLoginProxy(string id)
        {
            ILoginProxy proxy;
            // Only the single special-cased id gets RenRenLoginProxy, whose login methods do
            // nothing; every other id gets BaseLoginProxy.
            switch (id)
            {
                case "renren":
                    proxy = RenRenLoginProxy.getProxy();
                    break;
                default:
                    proxy = BaseLoginProxy.getProxy();
                    break;
            }
            return proxy;
        }

        public static ILoginProxy getRegistProxy(string id)
        {
            ILoginProxy proxy;
            switch (id)
            {
                case "renren":
                    // RenRenLoginProxy declares no getRegistProxy, so this call resolves to the
                    // inherited BaseLoginProxy.getRegistProxy and, like the default branch, yields
                    // a new BaseRegistProxy.
                    proxy = RenRenLoginProxy.getRegistProxy();
                    break;
                default:
                    proxy = BaseLoginProxy.getRegistProxy();
                    break;
            }
            return proxy;
        }

        public static IActionProxy getActionProxy(string id)
        {
            IActionProxy proxy;
            // Both branches return a BaseActionProxy, whose isVipAction is false.
            switch (id)
            {
                case "ixlelia":
                    proxy = BaseActionProxy.getProxy();
                    break;
                default:
                    proxy = BaseActionProxy.getProxy();
                    break;
            }
            return proxy;
        }
    }
}
