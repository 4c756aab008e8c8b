/*
 * Lazily created singleton with no state; doChongZhi has an empty body, so calling it has no
 * effect.
 */
namespace game.model.netip
{
    public class LinkProxy
    {
        private static LinkProxy linkProxy;

        public LinkProxy()
        {
        }

        public static LinkProxy getSelf()
        {
            if (linkProxy == null)
            {
                linkProxy = new LinkProxy();
            }
            return linkProxy;
        }

        public void doChongZhi()
        {
        }
    }
}
