/*
 * Sends a request to buy and at once use an item: module byte 16, command byte 3, then the item id
 * as an int. The same id goes to BuyAndUseGoodsResponse so the reply handler can name it.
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
	public class BuyAndUseGoodsCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			int goodsId = (int)data["id"];
			
			buff.writeByte(16);
			buff.writeByte(3);
			buff.writeInt(goodsId);
			getConnect().sendBlock(buff, new BuyAndUseGoodsResponse(goodsId), 2);
		}
	}
}
