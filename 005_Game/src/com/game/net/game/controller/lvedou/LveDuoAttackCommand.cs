/*
 * Starts a raid: module, sub-command 3, fragment type as a byte, fragment id as an int, piece
 * index as a byte, then the target role id as an int, all read from the Dictionary body;
 * LveDuoAttackResponse handles the reply.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lvedou
{
	// 掠夺出击 [35][3 byte 碎片类型,int 碎片id,byte 第几片,int 对手角色id] → LveDuoAttackResponse（战斗）
	public class LveDuoAttackCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary dic = (Dictionary)notification.Body;
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LVEDUO_M);
			buff.writeByte(3);
			buff.writeByte((int)dic["type"]);
			buff.writeInt((int)dic["suipianID"]);
			buff.writeByte((int)dic["index"]);
			buff.writeInt((int)dic["roleID"]);
			getConnect().sendBlock(buff, new LveDuoAttackResponse());
		}
	}
}
