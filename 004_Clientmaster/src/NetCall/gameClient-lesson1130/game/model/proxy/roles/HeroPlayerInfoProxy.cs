/*
 * Proxy under HERO_PLAYER_INFO that holds the player's SchoolInfoVO.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.log;
using game.model.vo.HeroPlayer;


namespace game.model.proxy.roles
{
    public class HeroPlayerInfoProxy : Proxy, IProxy, INotifier
    {
        public HeroPlayerInfoProxy()
        {
            base.ProxyName = game.model.proxy.ProxyName.HERO_PLAYER_INFO;

        }

        /// <summary>
        /// This hides the base Data with a typed view. setData accepts any object, but reading it
        /// back through Data or getData casts to SchoolInfoVO and throws if another type was
        /// stored.
        /// </summary>
        public new SchoolInfoVO Data { get { return (SchoolInfoVO)base.Data; } set { base.Data = value; } }

        public object getData()
        {
            return (this.Data);
        }
        public void setData(object data)
        {
            base.Data = data;
        }
    }
}
