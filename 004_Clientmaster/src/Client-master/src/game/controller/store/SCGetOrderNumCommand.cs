/*
 * Requests an order number for a recharge purchase: module 32, command CMD_M set to 2, then the
 * SP_Id and num ints from the notification dictionary. SCGetOrderNumResponse gets no request data
 * and decides from the reply alone.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;

namespace com.game.net.game.controller.goods
{
	internal class SCGetOrderNumCommand : NetBaseCommand
	{
		
		private int CMD_M = 2;
		
		public SCGetOrderNumCommand()
		{
		}
		
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			
			buff.writeByte(32);
			buff.writeByte(CMD_M);
			
		
			
			buff.writeInt((int)data["SP_Id"]);
			buff.writeInt((int)data["num"]);
			
			
			
			getConnect().sendBlock(buff, new SCGetOrderNumResponse(), 2);
		}
	}
}
