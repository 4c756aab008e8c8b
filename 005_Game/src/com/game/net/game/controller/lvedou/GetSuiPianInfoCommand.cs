/*
 * Requests the player's raid fragment info with module and sub-command 1 and no fields;
 * GetSuiPianInfoResponse handles the reply.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.lvedou
{
	// 掠夺碎片信息 [35][1] → GetSuiPianInfoResponse
	public class GetSuiPianInfoCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.LVEDUO_M);
			buff.writeByte(1);
			getConnect().sendBlock(buff, new GetSuiPianInfoResponse());
		}
	}
}
