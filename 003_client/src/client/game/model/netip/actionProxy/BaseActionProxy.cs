/*
 * Default action strategy: isVipAction is virtual and returns false, and getProxy builds a new
 * instance on every call and keeps it in a static field.
 */
namespace game.model.netip.actionProxy
{
    public class BaseActionProxy : IActionProxy
    {
        protected static IActionProxy proxy;
        public BaseActionProxy()
        {
        }

        public static IActionProxy getProxy()
        {
            proxy = new BaseActionProxy();
            return proxy;
        }

        public virtual bool isVipAction()
        {
            return false;
        }

    }
}
