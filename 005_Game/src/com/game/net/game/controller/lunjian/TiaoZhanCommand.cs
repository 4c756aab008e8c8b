/*
 * Sends a challenge: module, sub-command 3, then opponent id and rank from the Dictionary body's
 * "id" and "index", each unboxed as int, so both must be stored as ints.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lunjian
{
	// 挑战 [12][3 int 对手id,int 名次] → 推送 [12][3] 战斗 → START_BATTLE
	public class TiaoZhanCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LUNJIAN_GAMESERVER_M);
			buff.writeByte(3);
			Dictionary para = (Dictionary)notification.Body;
			buff.writeInt((int)para["id"]);
			buff.writeInt((int)para["index"]);
			getConnect().sendBlock(buff, new LunJianResponse());
		}
	}
}
