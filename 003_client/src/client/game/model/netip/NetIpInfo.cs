/*
 * Empty class: it has only a parameterless constructor and no fields or methods.
 */
namespace game.model.netip
{
    public class NetIpInfo
    {
        public NetIpInfo()
        {
        }
    }
}
