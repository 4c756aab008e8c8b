/*
 * Asks for the arena award with module and sub-command 9 only; the data arrives later as a push,
 * and LunJianResponse handles the fault case.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 领论剑奖励 [12][9] → 推送 [12][9] bool,int 荣誉 → AWARD_BACK
	public class GetAwardCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(9);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
