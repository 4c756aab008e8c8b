/*
 * Sends the acupoint reset: module byte, sub-command 2, the disciple's long id and int showId,
 * then the slot as one byte. The body must be a Dictionary holding "target" and "targetLoc", the
 * latter a boxed int.
 */
using com.game.net;
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.DiZi
{
	// 经脉穴位重置（耗洗练石）[24][2 long 弟子id,int 弟子showId,byte 穴位] → JingMaiResponse
	public class JingMaiChongZhiCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary dic = (Dictionary)notification.Body;
			HeroPlayerInfoVO target = (HeroPlayerInfoVO)dic["target"];
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.DIZI_JINGMAI_M);
			buff.writeByte(2);
			buff.writeLong(target.id);
			buff.writeInt(target.showId);
			buff.writeByte((int)dic["targetLoc"]);
			getConnect().sendBlock(buff, new JingMaiResponse());
		}
	}
}
