/*
 * Proxy under GAME_STATUS_PROXY that holds the current game state, which starts as a new
 * GameState.
 */
using game.util;
using game.model.gamestatus;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace game.model.proxy.status
{
    public class GameStatusProxy : Proxy, IProxy, INotifier
    {
        /// <summary>
        /// 游戏状态代理类
        /// </summary>
        /// <param name="proxyName"></param>
        /// <param name="data"></param>
        public GameStatusProxy(string proxyName = null, object data = null)  
        {
            // The proxyName and data arguments are ignored: the name is always GAME_STATUS_PROXY
            // and the data is always a fresh GameState.
            base.ProxyName = game.model.proxy.ProxyName.GAME_STATUS_PROXY;
            base.Data = new GameState();
          
        }

        /// <summary>
        /// 设置游戏状态值
        /// </summary>
        public void setData(object data)
        {
            this.Data = data;

        }

        public object getData()
        {
            return (this.Data);
        }

        
    }
}
