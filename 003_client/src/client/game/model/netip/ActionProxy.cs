/*
 * Lazily created singleton that wraps the action proxy chosen by the chongZhiId config value.
 * Creating it reads XmlRef.actionXml, which must already be loaded, and isVipAction just delegates
 * to that proxy.
 */
using game.model.netip.actionProxy;

namespace game.model.netip
{
    public class ActionProxy
    {
        IActionProxy iProxy;

        private static ActionProxy actiomProxy;

        public ActionProxy()
        {
            iProxy = LinkProxyManager.getActionProxy(LinkRef.getChongZhiId());
        }

        public static ActionProxy getSelf()
        {
            if (actiomProxy == null)
            {
                actiomProxy = new ActionProxy();
            }
            return actiomProxy;
        }

        public bool isVipAction()
        {
            return iProxy.isVipAction();
        }

    }
}
