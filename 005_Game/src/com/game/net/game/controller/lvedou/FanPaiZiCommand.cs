/*
 * Flips one card after a raid: module, sub-command 5, and the card index from the body, sent as a
 * single byte.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lvedou
{
	// 掠夺后翻牌子 [35][5 byte 第几张] → FanPaiZiResponse
	public class FanPaiZiCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LVEDUO_M);
			buff.writeByte(5);
			buff.writeByte((int)notification.Body);
			getConnect().sendBlock(buff, new FanPaiZiResponse());
		}
	}
}
