/*
 * Asks to combine a fragment: module, sub-command 4, the type as a byte and the fragment id as an
 * int, taken from the Dictionary body keys "type" and "suipianID".
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lvedou
{
	// 合成碎片 [35][4 byte 碎片类型,int 碎片id] → HeChengSuiPianResponse
	public class HeChengSuiPianCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary dic = (Dictionary)notification.Body;
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LVEDUO_M);
			buff.writeByte(4);
			buff.writeByte((int)dic["type"]);
			buff.writeInt((int)dic["suipianID"]);
			getConnect().sendBlock(buff, new HeChengSuiPianResponse());
		}
	}
}
