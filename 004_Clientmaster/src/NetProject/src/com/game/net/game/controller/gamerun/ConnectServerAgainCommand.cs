/*
 * Reconnects the client to the game server of the camp and line chosen earlier, but acts only
 * while Login reports a new connection. The first time through, it closes any listener still
 * registered under id 2 and registers a new GameServerConnect. It then rebuilds the ip and port
 * from the roles proxy's CampInfoVO, using the selection stored on Login, and sends the connect
 * notification. A static flag makes sure the registration happens only once across all instances.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.facade.data;
using game.facade.net;
using game.controller;
using game.log;
using game.model.proxy.roles;
using game.model.vo.login;
using game.util;
using game.model.proxy;
using game.model.net.clientconnect;
using game.model.service.codeKit;
namespace com.game.net.game.controller.gamerun
{
    class ConnectServerAgainCommand : NetBaseCommand
    {

        /// <summary>
        /// This flag is shared by every instance and is set after the first registration. Nothing
        /// here clears it, so later runs go straight to the connect request.
        /// </summary>
        public static bool newGameServerHadRegister = false;
        /// <summary>
        /// Logs three flags together: Login's isNewConnect, this registration flag and
        /// CodeKitService's connection flag.
        /// </summary>
        public static void Debug()
        {
            Log.log("Login.getInstance().isNewConnect:" + Login.getInstance().isNewConnect + " ConnectServerAgainCommand.newGameServerHadRegister:" + newGameServerHadRegister + "CodeKitService.NewConnectionSucess:" + CodeKitService.NewConnectionSucess);
        }

        override public void execute(PureMVC.Interfaces.INotification notification)
        {
            Log.log("ConnectServerAgainCommand 中11111111111111111111");
            log("ConnectServerAgainCommand 中11111111111111111111");
            if (Login.getInstance().isNewConnect)
            {
                Log.log("ConnectServerAgainCommand 中22222222222222222222222222");
                Log.log("这不是新的连接 我要开始重新连接 ");
                log("这不是新的连接 我要开始重新连接 ");
                
                if (newGameServerHadRegister == false)
                {
                    
                    Log.log("我注册新的gameserverconnet +++++++++++++++++++++++++++++++++++");
                    log("我注册新的gameserverconnet +++++++++++++++++++++++++++++++++++");

                    // Any old listener under id 2 is closed before the new one takes the same
                    // slot.
                    if (getConnect().getTheSpecialConnectListener(2u) != null)
                    {
                        Log.log("原来的gameserver 还没有成为null"); 
                       
                        getConnect().getTheSpecialConnectListener(2u).close();
                        
                    }
                    getConnect().regiestConnect(2u, new GameServerConnect(" ConnectServerAgainCommand"));
                    newGameServerHadRegister = true;
                }
               
                Log.log("ConnectServerAgainCommand 中133333333333333333333333333");
                log("ConnectServerAgainCommand 中133333333333333333333333333");
                // roleName must hold the selection dictionary that ConnectServerCommand stored,
                // including its campId and selectLine keys.
                Dictionary roleDic = (Dictionary)Login.getInstance().roleName;
                Dictionary dic = new Dictionary();
                RolesProxy rolesProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;
                CampInfoVO camp = (CampInfoVO)rolesProxy.getData();
                // The key format is the same as in ConnectServerCommand, so campId 3 with
                // selectLine 2 gives "3:2".
                dic["ip"] = ((Dictionary)camp.campDic[roleDic["campId"] + ":" + roleDic["selectLine"]])["ip"];
                Log.log("我要重新连接的gameserver的ip 是" + dic["ip"].ToString());
                log("我要重新连接的gameserver的ip 是" + dic["ip"].ToString());
                dic["port"] = ((Dictionary)camp.campDic[roleDic["campId"] + ":" + roleDic["selectLine"]])["port"];
                Log.log("我要重新连接的gameserver的port 是" + dic["port"].ToString());
                log("我要重新连接的gameserver的port 是" + dic["port"].ToString());
                // This is the same id 2u that the registration above uses.
                dic["id"] = 2u;
                Log.log("ConnectServerAgainCommand 中444444444444444444444444");
               (netFacade as GameFacade).SendNotification(NetFacadeCMD.CONNNECT_C, dic);
            }
            else
            {
                Log.log("我已经建立新的连接了 不用发送连接请求了 ");
            }
        }
    }
}
