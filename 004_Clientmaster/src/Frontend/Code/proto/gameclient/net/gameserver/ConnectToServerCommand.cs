/*
 * Reads a server id, IP and port from the notification body, logs them, and asks the game server
 * proxy to open a connection.
 */
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using PureMVC.Interfaces;
using game.util;
using game.log;

namespace game.controller.net.gameserver
{
    public class ConnectToServerCommand : GameBaseCommand
    {
        public override void execute(INotification notification)
        {
            Dictionary data = (Dictionary)notification.Body;
            // These are unboxing casts: id must be a boxed uint and port a boxed int, or an
            // InvalidCastException is thrown before any connection is attempted.
            uint id = (uint)data["id"];
            string ip = (string)data["ip"];
            int port = (int)data["port"];
            Log.log(this, "id:" + id);
            Log.log(this, "ip:" + ip);
            Log.log(this, "port:" + port);

            log("ConnectToServerCommand！！！ id:" + id + "IP:" + ip + "port:" +
                 port);
            
            getConnect().connectToServer(id, ip, port);
        }

        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }
    }
}
