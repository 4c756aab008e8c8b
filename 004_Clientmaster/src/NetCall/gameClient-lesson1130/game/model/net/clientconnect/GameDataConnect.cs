/*
 * Connection to the data center. On open it runs the base ping setup, records the data-server
 * state in Sysstatus and sends the SERVER_HAND handshake with id 1, the data center id in
 * GameConnectServer. A close only logs and does not call the base; an error shows a localized
 * popup.
 */
using game.log;
using game.net;
using PureMVC.Patterns;
using game.util;
using PureMVC.Interfaces;
using game.facade;
using game.facade.net;
using game.model.proxy.status;
using game.model.proxy.app;

namespace game.model.net.clientconnect
{
    public class GameDataConnect : GameClientConnect
    {
        public GameDataConnect(string name) : base(name)
        {

        }

        public override void connectionOpened(IConnect netconnection)
        {
            Log.LogError( "连接DC成功");
            base.connectionOpened(netconnection);
            Sysstatus.getInstance().CONNECTOFLAG = Sysstatus.CONNNECT_DATA_SERVER;            
            var gameserverProxy = ((GameConnectServer)facade.net.NetFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.GAMESERVER_PROXY));
            Log.LogError("dc 连接成功后 客户端向服务器 发送连接请求");

            ((INotifier)Facade.GetInstance(GameFacade.NET_FACADE)).SendNotification(NetFacadeCMD.SERVER_HAND, (uint)1);

        }

        public override void connectionClosed(IConnect netconnection)
        {

            string logstr = "后台closed " + host + ":" + port; 
            log(logstr);
        }
        
        public override void connectionError(IConnect netconnection, string msg)
        {

            string logstr = "connect to " + host + ":" + port + " error\ndetail :" + msg; ;
            log(logstr);
            //弹出提示
            global::LanguageData l = global::LanguageConfigData.getSelf().dataDic["tishi.connectError"];
            // The popup text is the configured text with the error detail added in parentheses, so
            // cont "X" and msg "timeout" give "X(timeout)". This changes the shared config entry
            // itself.
            l.contLast = l.cont + "(" + msg + ")";
            game.util.NoticeManager.sendSysWindow(l);
        }
        
    }
}
