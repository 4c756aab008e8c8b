/*
 * Sends a recruit request: module 18, command 5, the type as a byte and the isPay flag. The same
 * type is given to SCGetBuyHeroResponse, because the layout of the reply depends on it.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using com.game.net.game.controller.goods;

public class SCBuyHeroCommand : NetBaseCommand
{
	public SCBuyHeroCommand()
	{
	}
	
	public override void execute(INotification notification)
	{
		Dictionary data = ((Dictionary)notification.Body);
		IByteBuffer buff = getByteBuffer();
		
		buff.writeByte(18);
		
		buff.writeByte(5);
		
		buff.writeByte(System.Convert.ToInt16(data["type"]));
		
		//**人民币商城才需要发送调用第三方sdk
		buff.writeBoolean((bool)data["isPay"]);
		
		getConnect().sendBlock(buff, new SCGetBuyHeroResponse(System.Convert.ToInt16(data["type"])), 2);
	}
}
