/*
 * Sends an equipment level request with an int and a long taken from a two-item list, and lets
 * EquipLevelResponse handle the blocking reply.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade.net;
using com.game.net;
using game.log;
using com.game.net.game.model.response.Equip;
using game.model.proxy.app;

namespace com.game.net.game.controller.Equip
{
    public class EquipLevelCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(23);

            ba.writeByte(3);

            List<object> objs = (List<object>)notification.Body;
            // Unboxing needs exact types: objs[0] must be a boxed int and objs[1] a boxed long, so
            // an int in slot 1 throws InvalidCastException.
            ba.writeInt((int)objs[0]);
            ba.writeLong((long)objs[1]);

            ((GameConnectServer)getConnect()).sendBlock(ba, new EquipLevelResponse(), 2u);
            Log.log("Send EquipLevel Request");
        }
    }
}
