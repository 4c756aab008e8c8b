/*
 * Claims a contest award: module, sub-command 5, then the first two entries of the int[] body, tab
 * and condition; a shorter array throws IndexOutOfRangeException before anything is sent.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 领争霸奖励 [12][5 int 页签,int 条件] → 推送 [12][7] 争霸列表 → REFRESH_LUNJIAN_ZHENGBA
	public class GetZhengBaPaiMingAwardCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(5);
			int[] param = (int[])notification.Body;
			buff.writeInt(param[0]);
			buff.writeInt(param[1]);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
