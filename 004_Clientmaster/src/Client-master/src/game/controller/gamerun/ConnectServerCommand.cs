/*
 * Switches the client onto the game server for the chosen camp and line. Unless a camp change,
 * line change or new connection is already under way, it closes connection 2 and registers a fresh
 * GameServerConnect under that id. It then finds the selection's ip and port in the roles proxy's
 * CampInfoVO and stores the selection on Login, where ChangeConnectCommand and
 * ConnectServerAgainCommand read it later. Last, it sends the connect notification.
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
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.login;
using game.util;
namespace game.controller.gamerun
{
    public class ConnectServerCommand : NetBaseCommand
    {

        override public void execute(INotification notification) 
        {
            Dictionary dic = (Dictionary)notification.Body;

                if(!Login.getInstance().ishuanCamp && !Login.getInstance().ishuanLine && !Login.getInstance().isNewConnect)
                {
                    base.log("切断和DC之间的通信");
                  getConnect().close(1u);
                getConnect().regiestConnect(2u, new game.model.net.clientconnect.GameServerConnect("ConnectServerCommand"));  
                }
            RolesProxy rolesProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;
            CampInfoVO camp = (CampInfoVO)rolesProxy.getData();

            Dictionary robotDic = new Dictionary();
            robotDic["ip"] = ((Dictionary)camp.campDic[dic["campId"] + ":" + dic["selectLine"]])["ip"];
                robotDic["port"] =((Dictionary)camp.campDic[dic["campId"] + ":" + dic["selectLine"]])["port"];
            Login.getInstance().roleName = dic;
            robotDic["id"] = 2u;
            (netFacade as GameFacade).SendNotification(NetFacadeCMD.CONNNECT_C, robotDic);
        }
    } 
}
