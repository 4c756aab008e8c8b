/*
 * Requests an opponent's disciples: module, sub-command 6, and the player id from the body as a
 * boxed int; the answer comes back as a push.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 查看对手弟子 [12][6 int 玩家id] → 推送 [12][6] 弟子列表 → VIEW_DIZI_INFO
	public class ViewXiangQingCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(6);
			buff.writeInt((int)notification.Body);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
