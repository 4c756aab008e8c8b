/*
 * Asks for a new set of opponents with module and sub-command 4 only; the list arrives as a push
 * and failures go through LunJianResponse.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 换一批对手 [12][4] → 推送 [12][4] 对手列表 → UPDATE_PLAYER
	public class UpdatePlayerCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(4);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
