/*
 * Posts the guide step to the server with no reply handler.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;

// 记下强制引导进度 [29][1 byte 引导号]，只发不等回复
public class GuideSetCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dic = (Dictionary)notification.Body;
		IByteBuffer buff = getByteBuffer();
		buff.writeByte(MonDataInfo.GUIDE_M);
		buff.writeByte(1);
		// index must hold a boxed int, or the unboxing cast throws InvalidCastException.
		buff.writeByte((int)dic["index"]);
		getConnect().send(buff);
	}
}
