/*
 * Sends the start-battle request built from the notification's big, small and type values, and
 * attaches a StartBattleResponse that keeps the same dictionary for the reply.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.log;
using game.util;
using game.model.proxy.app;
using game.facade.net;
using game.facade.app;
using game.model.vo.guanQia;
using game.model.proxy;
using game.model.vo;

public class StartBattleCommand : NetBaseCommand
{
	override public void execute(PureMVC.Interfaces.INotification notification) 
	{
        Dictionary dic = (Dictionary)notification.Body;
        // Convert.ToInt16 throws OverflowException when big or type lies outside -32768 to 32767,
        // even though both are stored in int variables.
        int big = System.Convert.ToInt16(dic["big"]);
        int small = System.Convert.ToInt32(dic["small"]);
        int type = System.Convert.ToInt16(dic["type"]);
        IByteBuffer dataBuffer = getByteBuffer();
        dataBuffer.writeByte (7);

	    dataBuffer.writeByte(2);

        dataBuffer.writeInt(big);
        dataBuffer.writeInt(small);
		dataBuffer.writeByte(type);
        Log.LogError("进入战斗,我要进入战斗");
        ((GameConnectServer)getConnect()).sendBlock(dataBuffer, new StartBattleResponse(dic), 2u);
    }
}
