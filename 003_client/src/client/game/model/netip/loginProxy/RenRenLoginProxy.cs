/*
 * Login strategy whose isLoadLogin and doAction overrides are empty, so no logging or sending
 * happens. Its own getProxy hides the base factory and stores a new instance in the inherited
 * static field.
 */
namespace game.model.netip.loginProxy
{
    public class RenRenLoginProxy : BaseLoginProxy
    {
        public RenRenLoginProxy()
        {
        }

        new public static ILoginProxy getProxy()
        {
            proxy = new RenRenLoginProxy();
            return proxy;
        }

        public override void isLoadLogin()
        {

        }

        public override void doAction(object obj)
        {
        }
    }
}
