/*
 * Requests arena info with module and sub-command 1 and no fields; the result comes back as a
 * push, while a fault goes to LunJianResponse.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 论剑信息 [12][1] → 推送 [12][1] LunJianInfoVO → UPDATE_PLAYER
	public class GetLunJianInfoCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(1);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
