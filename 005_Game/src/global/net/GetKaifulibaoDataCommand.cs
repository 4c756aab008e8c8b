/*
 * Sends a request of the module byte and sub-id 1 with no body, and registers
 * GetKaifulibaoDataResponse to handle the reply.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

// 开服礼包数据 [43][1] → GetKaifulibaoDataResponse
public class GetKaifulibaoDataCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer buff = getByteBuffer();
		buff.writeByte(MonDataInfo.KAIFULIBAO_M);
		buff.writeByte(1);
		getConnect().sendBlock(buff, new GetKaifulibaoDataResponse());
	}
}
