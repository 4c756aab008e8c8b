/*
 * Requests one ranking page: module, sub-command 2, and the page number from the body as a boxed
 * int, where -1 asks for the player's own page.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 排名一页 [12][2 int 页码(-1 自己所在页)] → 推送 [12][2] LunJianPaiMingVO → SET_PAIMING_DATA
	public class GetPaiMingCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(2);
			buff.writeInt((int)notification.Body);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
