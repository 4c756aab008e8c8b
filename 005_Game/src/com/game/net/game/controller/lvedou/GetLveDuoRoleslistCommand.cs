/*
 * Requests raid opponents for one fragment: module, sub-command 2, then type as a byte, fragment
 * id as an int and piece index as a byte, all read as boxed ints from the Dictionary body.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lvedou
{
	// 可掠夺的对手 [35][2 byte 碎片类型,int 碎片id,byte 第几片] → GetLveDuoRoleslistResponse
	public class GetLveDuoRoleslistCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary dic = (Dictionary)notification.Body;
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LVEDUO_M);
			buff.writeByte(2);
			buff.writeByte((int)dic["type"]);
			buff.writeInt((int)dic["id"]);
			buff.writeByte((int)dic["index"]);
			getConnect().sendBlock(buff, new GetLveDuoRoleslistResponse());
		}
	}
}
