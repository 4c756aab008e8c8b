/*
 * Sends a request that names a disciple and an equipment piece, each by long unique id then int
 * id, with EquipUnloadResponse handling the reply. The layout matches ZhuangBei_EquipCommand
 * except for the second byte, which is 9 here and 8 there.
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
    public class EquipUnloadCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(9);

            ba.writeByte(9);
            // The as-cast yields null for any other body type, and indexing null throws
            // NullReferenceException. All four keys must hold exactly the long or int they are
            // cast to.
            Dictionary<string, object> dir = notification.Body as Dictionary<string, object>;
            ba.writeLong((long)dir["diziOnlyId"]);
            ba.writeInt((int)dir["diziId"]);
            ba.writeLong((long)dir["equipOnlyId"]);
            ba.writeInt((int)dir["equipId"]);
            ((GameConnectServer)getConnect()).sendBlock(ba, new EquipUnloadResponse(), 2u);
            Log.log("Send WuXueZhuangBei Request");
        }
    }
}
