/*
 * IPaiHangBangProxy whose isHuoDongOver always returns false; getProxy makes a new instance per
 * call, and LinkProxyManager hands out OverProxy instead.
 */
namespace game.model.netip.paiHangBangProxy
{
    public class DefaultProxy : IPaiHangBangProxy
    {
        protected static IPaiHangBangProxy proxy;

        public DefaultProxy()
        {
        }

        public bool isHuoDongOver()
        {
            return false;
        }

        public static IPaiHangBangProxy getProxy()
        {
            proxy = new DefaultProxy();
            return proxy;
        }
    }
}
