/*
 * Sends the slot upgrade: module, sub-command 1, target disciple, slot, then the consumed
 * disciples and the soul items, each list as a one-byte count followed by its entries. The body
 * must be a Dictionary with "target", "diziList", "hunpoList" and "targetLoc".
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;

namespace com.game.net.game.controller.DiZi
{
	// 经脉穴位升级 [24][1 long 弟子id,int 弟子showId,byte 穴位,byte n×(long,int) 吞掉的弟子,byte m×(int 魂魄id,int 数量)] → JingMaiResponse
	public class JingMaiShengJiCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary dic = (Dictionary)notification.Body;
			HeroPlayerInfoVO target = (HeroPlayerInfoVO)dic["target"];
			List<HeroPlayerInfoVO> diziList = (List<HeroPlayerInfoVO>)dic["diziList"];
			Dictionary<int, int> hunpoList = (Dictionary<int, int>)dic["hunpoList"];
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.DIZI_JINGMAI_M);
			buff.writeByte(1);
			buff.writeLong(target.id);
			buff.writeInt(target.showId);
			buff.writeByte((int)dic["targetLoc"]);
			// writeByte keeps only the low 8 bits, so each count must stay at 255 or below; 256
			// would go out as 0.
			buff.writeByte(diziList.Count);
			foreach (HeroPlayerInfoVO dizi in diziList)
			{
				buff.writeLong(dizi.id);
				buff.writeInt(dizi.showId);
			}
			buff.writeByte(hunpoList.Count);
			foreach (KeyValuePair<int, int> hp in hunpoList)
			{
				buff.writeInt(hp.Key);
				buff.writeInt(hp.Value);
			}
			getConnect().sendBlock(buff, new JingMaiResponse());
		}
	}
}
