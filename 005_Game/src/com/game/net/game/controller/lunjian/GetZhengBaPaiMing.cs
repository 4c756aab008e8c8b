/*
 * Requests the contest list with module and sub-command 7 alone; the list comes back as a push and
 * a failure is shown by LunJianResponse.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 争霸列表 [12][7] → 推送 [12][7] → REFRESH_LUNJIAN_ZHENGBA
	public class GetZhengBaPaiMing : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(7);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
