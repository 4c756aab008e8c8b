/*
 * Sends a request for equipment data over connection 2. It uses the same first byte as
 * BagInitCommand, with second byte 4.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade.net;
using com.game.net;
using game.log;
using game.model.proxy;
using game.util;
using game.model.proxy.roles;
using game.model.net.clientconnect;
using game.model.vo;
using game.model.vo.goods;
using game.model.vo.guanQia;
using game.facade;
using game.model.vo.HeroPlayer;

namespace com.game.net.game.controller.Equip
{
    public class EquipInitCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(MonDataInfo.GAME_ROLES_GAMESERVER_M);
            ba.writeByte(4);
            // This is a plain send, not sendBlock, so no response object is attached.
            getConnect().send(ba, 2u);
            Log.log("request equip init");
        }
    }
}
