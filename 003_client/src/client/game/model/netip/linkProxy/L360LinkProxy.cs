/*
 * Empty BaseLinkProxy subclass; LinkProxyManager.getProxy returns a plain BaseLinkProxy for every
 * id instead.
 */
namespace game.model.netip.linkProxy
{
    public class L360LinkProxy : BaseLinkProxy
    {
        public L360LinkProxy()
        {
        }
    }
}
