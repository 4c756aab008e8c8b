/*
 * IPaiHangBangProxy whose isHuoDongOver always returns true; LinkProxyManager.getPaiHangBangProxy
 * returns a new one for any id.
 */
namespace game.model.netip.paiHangBangProxy
{
    public class OverProxy : IPaiHangBangProxy
    {
        protected static IPaiHangBangProxy proxy;

        public OverProxy()
        {
        }

        public bool isHuoDongOver()
        {
            return true;
        }

        public static IPaiHangBangProxy getProxy()
        {
            proxy = new OverProxy();
            return proxy;
        }
    }
}
