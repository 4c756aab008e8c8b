/*
 * Requests a store page: module 18, then the int notification body as the command byte.
 * SCGetGoodsResponse receives the same value so it can choose how to read the reply.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;

namespace com.game.net.game.controller.goods
{
	public class SCGetGoodsCommand : NetBaseCommand
	{
		public SCGetGoodsCommand()
		{
		}
		
		public override void execute(INotification notification)
		{
			int type = (int)notification.Body;
			IByteBuffer buff = getByteBuffer();
			
			buff.writeByte(18);
			buff.writeByte(type);
			
			getConnect().sendBlock(buff, new SCGetGoodsResponse(type), 2);
		}
	}
}
