/*
 * Sends a request that names a disciple by long unique id and int id plus the addrInt value, with
 * SkillUnloadResponse handling the reply.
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
    public class SkillUnloadCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(9);

            ba.writeByte(7);
            // The as-cast yields null for any other body type, and indexing null throws
            // NullReferenceException.
            Dictionary<string, object> dir = notification.Body as Dictionary<string, object>;
            ba.writeLong((long)dir["diziOnlyId"]);
            ba.writeInt((int)dir["diziId"]);
            // addrInt must be a boxed int, and unlike the two ids it is written with writeByte.
            ba.writeByte((int)dir["addrInt"]);
            ((GameConnectServer)getConnect()).sendBlock(ba, new SkillUnloadResponse(), 2u);
        }
    }
}
