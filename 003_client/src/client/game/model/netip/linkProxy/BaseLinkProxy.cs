/*
 * Base link strategy with no members of its own; getProxy returns a new instance on each call and
 * also keeps it in a static field.
 */
namespace game.model.netip.linkProxy
{
    public class BaseLinkProxy : ILinkProxy
    {
        protected static ILinkProxy proxy;
        public BaseLinkProxy()
        {
        }

        public static ILinkProxy getProxy()
        {
            proxy = new BaseLinkProxy();
            return proxy;
        }
    }
}
