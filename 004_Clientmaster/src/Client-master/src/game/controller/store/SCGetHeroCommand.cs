/*
 * Requests the recruit panel data with module 18 and command 4 and no payload. The notification
 * body is ignored, and SCGetHeroResponse parses the reply.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;

namespace com.game.net.game.controller.goods
{
	public class SCGetHeroCommand : NetBaseCommand
	{
		public SCGetHeroCommand()
		{
		}

		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();

			buff.writeByte(18);

			buff.writeByte(4);

			getConnect().sendBlock(buff, new SCGetHeroResponse(), 2);
		}
	}
}
