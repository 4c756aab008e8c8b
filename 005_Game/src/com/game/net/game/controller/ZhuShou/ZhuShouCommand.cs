/*
 * Sends a reward claim for one achievement or daily task: module, sub-command 1, and the id, which
 * the notification body must carry as a boxed int.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.ZhuShou
{
	// 助手领取成就或每日任务奖励 [36][1 int id] → ZhuShouResponse
	public class ZhuShouCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.ZHUSHOU_MODE_M);
			buff.writeByte(1);
			buff.writeInt((int)notification.Body);
			getConnect().sendBlock(buff, new ZhuShouResponse());
		}
	}
}
