/*
 * Decodes one small stage from the buffer: an id, four byte fields, a byte-counted list of awards,
 * then the weiWang, exp and money ints. Writing is unsupported.
 */
using UnityEngine;
using com.game.net;
using game.log;

namespace game.model.vo.guanQia
{
	public class SmallLevelInfoVO : IEntity 
	{
		
		public int id;
		/**是否为难度挑战关卡,1代表是，0代表不是*/
		public int isNanDu; 
		public int count;
		public int maxCount;
		public int starLv;
		public AwardItem[] goodsList;
		public int weiWang;
		public int exp;
		public int money;
		public void bytesRead(IByteBuffer data) 
		{
			id = data.readInt ();
            Log.log("id:" + id);
			isNanDu = data.readByte ();
			count = data.readByte ();
			maxCount = data.readByte ();
			starLv = data.readByte ();
			
			int goodsLen = data.readByte();
            Log.log("goodsLen:"+goodsLen);
			// The array is sized exactly to the count, so a count of zero gives an empty array
			// rather than null.
			goodsList= new AwardItem[goodsLen];
			
			for (int i = 0; i < goodsLen; i++) 
			{
				goodsList [i] = new AwardItem ();
				// Each award is a type byte followed by an int id.
				goodsList [i].type = data.readByte ();
				goodsList [i].id = data.readInt ();
			}

			weiWang = data.readInt ();
			exp = data.readInt ();
			money = data.readInt ();
			
		}
		public void bytesWrite(IByteBuffer data) 
		{
			throw new System.NotSupportedException ();
		}
	}
}
