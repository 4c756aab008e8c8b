/*
 * Sends a forge request with an int and a long from a two-item list, with EquipForgeResponse
 * handling the reply. The layout matches EquipLevelCommand except that the second byte is 6.
 */
using System.Collections.Generic;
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

public class EquipForgeCommand : NetBaseCommand
{
    override public void execute(INotification notification)
    {
        IByteBuffer ba = getByteBuffer();
        ba.writeByte(23);
        ba.writeByte(6);
        // objs[0] must be a boxed int and objs[1] a boxed long, or unboxing throws
        // InvalidCastException.
        List<object> objs = (List<object>)notification.Body;
        ba.writeInt((int)objs[0]);
        ba.writeLong((long)objs[1]);
        ((GameConnectServer)getConnect()).sendBlock(ba, new EquipForgeResponse(), 2u);
    }
}
