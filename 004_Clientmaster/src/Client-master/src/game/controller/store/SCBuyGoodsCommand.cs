/*
 * Sends a store purchase: module 18, command 3, then the SP_Id item id and the num quantity as
 * ints. The dictionary's type is not sent; it goes only to SCBuyGoodsResponse to select the update
 * notification.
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
public class SCBuyGoodsCommand : NetBaseCommand
{
	public SCBuyGoodsCommand()
	{
	}
		
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			
			buff.writeByte(18);
			buff.writeByte(3);
			
			buff.writeInt((int)data["SP_Id"]);
			buff.writeInt((int)data["num"]);
			
			getConnect().sendBlock(buff, new SCBuyGoodsResponse((int)data["type"]), 2);
		}
	}
}
