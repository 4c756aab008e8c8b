/*
 * Sends a sell request for one equipment piece, named by the int equipId and long onlyId in the
 * notification dictionary, with EquipSellResponse handling the reply.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade.net;
using com.game.net;
using game.log;
using game.facade.data;
using game.model.proxy;
using game.model.proxy.app;
using game.util;

public class EquipSellCommand : NetBaseCommand
{
    override public void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        // Each value must unbox to exactly int and long, or the cast throws before anything is
        // written to the buffer.
        int equipId = (int)dic["equipId"];
        long onlyId = (long)dic["onlyId"];

        IByteBuffer ba = getByteBuffer();
        ba.writeByte(23);

        ba.writeByte(2);
        ba.writeInt((int)dic["equipId"]); //添加装备id

        ba.writeLong((long)dic["onlyId"]); //添加装备唯一id
        ((GameConnectServer)getConnect()).sendBlock(ba, new EquipSellResponse(), 2u);
    }
}
