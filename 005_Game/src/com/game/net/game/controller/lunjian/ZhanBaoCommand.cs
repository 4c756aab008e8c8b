/*
 * Requests a battle replay: module, sub-command 8, and the report id from the body as a boxed int;
 * the battle data comes back as a push.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 战报回放 [12][8 int 战报id] → 推送 [12][8] bool,战斗 → START_BATTLE
	public class ZhanBaoCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(8);
			buff.writeInt((int)notification.Body);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
