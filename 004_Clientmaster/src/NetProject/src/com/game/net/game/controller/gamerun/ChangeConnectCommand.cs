/*
 * Replaces connection 2 with a new GameServerConnect when asked to, then asks the net facade to
 * join the game with the selection stored on Login.
 */
using com.game.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.data;
using game.facade.net;
using game.controller;
using game.log;
using game.model.proxy.roles;
using game.model.vo.login;
using game.util;
using game.model.proxy;
using game.model.net.clientconnect;

public class ChangeConnectCommand : NetBaseCommand 
{
    override public void execute(INotification notification)
    {
        bool isNewConnect = (bool) notification.Body;
        if(isNewConnect)
        {
            getConnect().close(2u);
            getConnect().regiestConnect(2u, new GameServerConnect("ChangeConnectCommand")); 
        }
        
        // This runs in both branches, and it reuses the dictionary that ConnectServerCommand
        // stored in roleName.
        netFacade.SendNotification(NetFacadeCMD.JIARUGAME_C, Login.getInstance().roleName);
    }
}
