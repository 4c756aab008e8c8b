/*
 * Requests the recharge item list with module 32 and command CMD_M, set to 1, with no payload. The
 * body is cast to a dictionary but never used, so a body of another type throws
 * InvalidCastException before sending.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using game.model.vo.goods;

namespace com.game.net.game.controller.goods
{
	internal class SCGetChongZhiInitCommand : NetBaseCommand
	{
		
		//**MOD=32,CMD = 1
		private int CMD_M = 1;
		
		public SCGetChongZhiInitCommand()
		{
		}
		
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			
			buff.writeByte(32);
			buff.writeByte(CMD_M);
			
			getConnect().sendBlock(buff, new SCGetChongZhiInitResponse(), 2);
		}
		
	}
}
