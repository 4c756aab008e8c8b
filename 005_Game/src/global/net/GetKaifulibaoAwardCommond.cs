/*
 * Builds a claim request from the module byte, sub-id 2 and the notification body converted to an
 * int, then sends it with a response handler attached.
 */
using System;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

// 领开服礼包 [43][2 int 日期] → GetKaifulibaoAwardResponse（Lua 界面发，内容是礼包的日期）
public class GetKaifulibaoAwardCommond : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer buff = getByteBuffer();
		buff.writeByte(MonDataInfo.KAIFULIBAO_M);
		buff.writeByte(2);
		buff.writeInt(Convert.ToInt32(notification.Body));
		getConnect().sendBlock(buff, new GetKaifulibaoAwardResponse());
	}
}
