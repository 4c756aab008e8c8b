/*
 * Empty BaseLinkProxy subclass; LinkProxyManager.getProxy returns a plain BaseLinkProxy for every
 * id instead.
 */
namespace game.model.netip.linkProxy
{
    public class HuoYanLinkProxy : BaseLinkProxy
    {
        public HuoYanLinkProxy()
        {
        }
    }
}
