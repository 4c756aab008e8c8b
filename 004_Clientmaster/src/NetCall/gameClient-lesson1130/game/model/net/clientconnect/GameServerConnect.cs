/*
 * Connection to the game server. On open it zeroes the reconnect attempt count kept by
 * PingDCResponse, runs the base ping setup, records the game-server state that
 * PingDCResponse.showTishi checks, and sends SERVER_HAND with gameServerId 2. Close and error hand
 * off to the base, which stops the ping timer.
 */
using game.log;
using game.net;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.util;
using game.facade;
using game.facade.net;
using game.model.proxy.status;
using game.model.proxy.app;

namespace game.model.net.clientconnect
{
    public class GameServerConnect : GameClientConnect
    {
        public GameServerConnect(string name) : base(name)
        {

        }

        public override void connectionOpened(IConnect netconnection)
        {
            Log.log( "连接gameserver 成功了 连接 gameserver 成功了 ！！！");
            // This is reset before the base call, so each successful open restarts the attempt
            // count that the reconnect timer logs.
            PingDCResponse.getSelf().newConnectNum = 0;
            base.connectionOpened(netconnection);
            Sysstatus.getInstance().CONNECTOFLAG = Sysstatus.CONNECT_GAME_SERVER;
            var gameserverProxy = ((GameConnectServer)facade.net.NetFacade.GetInstance().RetrieveProxy(proxy.ProxyName.GAMESERVER_PROXY));
                        
            ((INotifier)Facade.GetInstance(GameFacade.NET_FACADE)).SendNotification(NetFacadeCMD.SERVER_HAND, (uint)GameConnectServer.gameServerId);
        }
        
        public override void connectionClosed(IConnect netconnection)
        {

            base.connectionClosed(netconnection);
            Log.LogError("与GameServerConnect服务器断开连接>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        }
        
        public override void connectionError(IConnect netconnection, string msg)
        {

            base.connectionError(netconnection, msg);
        }
    }
}
