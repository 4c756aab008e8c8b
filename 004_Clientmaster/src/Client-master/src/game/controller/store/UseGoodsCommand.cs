/*
 * Sends a request to use an item: module 16, command 1, the id as an int and loc as a short. The
 * id goes to UseGoodsResponse so its notifications can name the item.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using game.model.response;

namespace com.game.net.game.controller.goods
{
	public class UseGoodsCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			int goodsId = (int)data["id"];
			int shelf = (int)data["loc"];
			buff.writeByte(16);
			buff.writeByte(1);
			buff.writeInt(goodsId);
			buff.writeShort(shelf);
			getConnect().sendBlock(buff, new UseGoodsResponse(goodsId), 2);
			
		}
	}
}
