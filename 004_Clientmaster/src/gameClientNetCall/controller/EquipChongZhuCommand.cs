/*
 * Sends a request for one equipment piece by its long unique id, with EquipChongZhuResponse
 * handling the reply.
 */
using com.game.net;
using game.controller;
using game.facade.net;
using game.facade;
using game.facade.app;
using game.log;
using game.model.proxy;
using game.model.proxy.app;
using game.model.vo.goods;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.model.vo;
using game.util;

public class EquipChongZhuCommand : NetBaseCommand
{
    override public void execute(INotification notification)
    {
        IByteBuffer ba = getByteBuffer();
        ba.writeByte(23);
        ba.writeByte(4);
        // The body must be a boxed long; a boxed int throws InvalidCastException when unboxed.
        long equipOnlyId = (long)notification.Body;
        ba.writeLong(equipOnlyId);
        ((GameConnectServer)getConnect()).sendBlock(ba, new EquipChongZhuResponse(), 2u);
    }
}
