/*
 * Holds the player's full sect state and decodes it in one fixed order through bytesRead.
 * bytesRead first calls bytesWriteForBaseInfo, which in turn calls bytesWriteForUpLv, then
 * bytesWriteForHead, and after that reads each collection in sequence. Despite their names, the
 * bytesWriteFor methods read from the buffer, and they can also be called on their own to refresh
 * just their block. byteWriteForXiuLian and byteWriteForXiuLianShuXing change disciples held in
 * diZiList, so bytesRead must have run before either is called.
 */
using System;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using com.game.common.game.model.vo.vip;
using com.game.common.game.ZhuShou;
using com.game.net;
using game.log;
using game.model.vo.goods;
using game.model.vo.guanQia;
using UnityEngine;

namespace game.model.vo.HeroPlayer
{
	public class SchoolInfoVO:IEntity
	{
		public int id;
		public string campName;
		public long campWeiWang;
		public int campLv;
		public int maxDiZiLv;
		public int maxDiZiStrengthenLv;
		public long money;
		public long yuanBao;
		
		public int tiLi;
		public int nextTiLi;
		public int allTiLi;
		
		public Dictionary<int,int> locDic = new Dictionary<int, int>();
		public Dictionary<int,HeroPlayerInfoVO>diZiList;//key为showid
		public Dictionary<int,HunPoInfoVO>hunPoList;
		public List<BigLevelInfoVO> bigLvList;
		public Dictionary<int, GoodsVO> goodsList;//后台为list，这里改成dictionary
		public Dictionary<long, EquipVO2>equipList = new Dictionary<long, EquipVO2>();
		public List<HeroPlayerSkillVO>skillList;
		public long nowZhenFaId;//正在使用的阵法id
		public int nowChuZhanShenJia;//出战神甲
		
		public Dictionary<long,ZhenFaInfoVO>zhenFaList;
		
		//vip
		public int vipLvl;
		public int chongZhiGold;
		public int getUpLevelGold;
		public Dictionary<int,VipInfoVO>vipList;
		public int hasChickenNum;
		public int hasYuanQiDanNum;

		public string headId ;
		public YongChuangInfo chuang;

		public Dictionary<string, int> guideData;

		public int ShengWang;

		public int YuanShen;
		public int allYuanQi;
		public int nextYuanQi;
		public int yuanQi;

		public Dictionary<int,ChengJiuInfoVO> chengJiuInfos = new Dictionary<int, ChengJiuInfoVO>();

		public Dictionary<int,MeiRiRenWuInfoVO> meiRiRenWuInfoVOs = new Dictionary<int, MeiRiRenWuInfoVO>();
		
		
		public void bytesRead(IByteBuffer data)
		{
			// The base and head blocks come first in the stream, so changing the order of these
			// calls would shift every later field.
			bytesWriteForBaseInfo(data);
			bytesWriteForHead(data);
			int i = 0;
			// Count widths differ by section: short for goods, equipment, skills and formations,
			// int for bigLvList, byte for the rest. Each width must match the server's or the rest
			// of the buffer is misread.
			int iLen = data.readShort();
			Log.LogError("bagLen:" + iLen);
			goodsList = new Dictionary<int, GoodsVO>();
			for (i = 0; i < iLen; i++)
			{
				GoodsVO goodsVO = new GoodsVO();
				goodsVO.bytesRead(data);
				// Goods are keyed by slot loc, not by goods id, and a repeated loc makes
				// Dictionary.Add throw.
				goodsList.Add(goodsVO.loc, goodsVO);
			}

			// equipList, locDic and chengJiuInfos are created with the object and never cleared
			// here. bytesRead therefore expects a fresh instance, because re-reading would re-add
			// the same keys and throw.
			int iiiiLen = data.readShort();
			for (i = 0; i < iiiiLen; i++)
			{
				EquipVO2 equipVO2 = new EquipVO2();
				equipVO2.bytesRead(data);
				equipList.Add(equipVO2.onlyId, equipVO2);
			}

			int iiiiiLen = data.readShort();
			skillList = new List<HeroPlayerSkillVO>();
			for (i = 0; i < iiiiiLen; i++)
			{
				HeroPlayerSkillVO skillvo = new HeroPlayerSkillVO();
				skillvo.bytesRead(data);
				skillList.Add(skillvo);
			}
			int iiiiiiLen = data.readShort();
			zhenFaList = new Dictionary<long, ZhenFaInfoVO>();
			for (i = 0; i < iiiiiiLen; i++)
			{
				ZhenFaInfoVO zhenFaInfoVO = new ZhenFaInfoVO();
				zhenFaInfoVO.bytesRead(data);
				zhenFaList.Add(zhenFaInfoVO.zhenFaId, zhenFaInfoVO);
			}
			
			nowZhenFaId = data.readLong();
			nowChuZhanShenJia = data.readInt();
			int iiiiiiiLen = data.readByte();
			// Each entry is an int disciple id followed by a byte position. locDic maps position
			// to id, so two disciples on one position throw.
			for (i = 0; i < iiiiiiiLen; i++)
			{
				int diziId = data.readInt();
				int loc = data.readByte();
				locDic.Add(loc, diziId);
			}
			
			int iiiiiiiiLen = data.readByte();
			diZiList = new Dictionary<int, HeroPlayerInfoVO>();
			for (i = 0; i < iiiiiiiiLen; i++)
			{
				HeroPlayerInfoVO diZiVo = new HeroPlayerInfoVO();
				diZiVo.bytesRead(data);
				diZiList.Add(diZiVo.showId,diZiVo);
			}
			int iiiiiiiiiiLen = data.readByte();
			hunPoList = new Dictionary<int, HunPoInfoVO>();
			for (i = 0; i < iiiiiiiiiiLen; i++)
			{
				HunPoInfoVO hunPoInfoVO = new HunPoInfoVO();
				hunPoInfoVO.bytesRead(data);
				hunPoList.Add(hunPoInfoVO.id,hunPoInfoVO);
			}
			int iiiiiiiiiiiLen = data.readInt();
			bigLvList = new List<BigLevelInfoVO>();
			for (i = 0; i < iiiiiiiiiiiLen; i++)
			{
				BigLevelInfoVO bigLevelInfoVO = new BigLevelInfoVO();
				bigLevelInfoVO.bytesRead(data);
				bigLvList.Add(bigLevelInfoVO);
			}
			
			vipLvl = data.readByte();
			chongZhiGold = data.readInt();
			getUpLevelGold = data.readInt();
			int iii1Len = data.readByte();
			vipList = new Dictionary<int, VipInfoVO>();
			for (i = 0; i < iii1Len; i++)
			{
				VipInfoVO vipInfoVO = new VipInfoVO();
				vipInfoVO.bytesRead(data);
				// VIP entries are keyed by their position in the stream (0, 1, 2 and so on), not
				// by any field of VipInfoVO.
				vipList.Add(i, vipInfoVO);
			}
			
			hasChickenNum = data.readByte();
			hasYuanQiDanNum = data.readByte();

			chuang = new YongChuangInfo ();
			chuang.bytesRead(data);
			
			
			int iii2Len = data.readByte();
			guideData = new Dictionary<string, int>();
			// Guide values are keyed by 1-based strings: with a count of three the keys are "1",
			// "2" and "3".
			for(i=1;i<=iii2Len;i++){
				guideData.Add(i.ToString(),data.readByte());
			}

			int iii3Len = data.readByte();
			for (i = 0; i < iii3Len; i++)
			{
				ChengJiuInfoVO info = new ChengJiuInfoVO ();
				info.bytesRead (data);
				chengJiuInfos.Add(info.id,info);
			}


			int iii4Len = data.readByte();
			for (i = 0; i < iii4Len; i++)
			{
				MeiRiRenWuInfoVO meiRiRenWuInfoVO = new MeiRiRenWuInfoVO ();
				meiRiRenWuInfoVO.bytesRead (data);
				// A daily task with a repeated id is still read in full, which keeps the buffer in
				// step, but only the first entry is kept.
				if(!this.meiRiRenWuInfoVOs.ContainsKey(meiRiRenWuInfoVO.id))
				this.meiRiRenWuInfoVOs.Add(meiRiRenWuInfoVO.id,meiRiRenWuInfoVO);
			}

			// YuanShen is the last field. If reading it throws, the exception is swallowed and
			// YuanShen is left unassigned, so a buffer that ends before it still decodes.
			try
			{
				YuanShen = data.readInt();

			}
			catch
			{
				
			}
		}
		
		public void bytesWriteForHead(IByteBuffer data) {
			headId = data.readUTF();
		}
		public void bytesWriteForUpLv(IByteBuffer data) {
			campWeiWang = data.readLong();
			campLv = data.readInt();
			maxDiZiLv = data.readInt();
			maxDiZiStrengthenLv = data.readInt();
		}

		public void bytesWriteForUpShengWang(IByteBuffer data) {
			ShengWang = data.readInt();

			Log.log(" ========= SchoolInfoVO ....... 声望:"+ShengWang);

		}
		
		/// <summary>
		/// Reads a player id and a disciple id. The operation byte and int value are consumed only
		/// when that disciple exists, has diziXiuLian and its id equals the player id; otherwise
		/// they stay in the buffer.
		/// </summary>
		public void byteWriteForXiuLian(IByteBuffer data){
			long playerId = data.readLong();
			int diziId = data.readInt();
			if (diZiList.ContainsKey(diziId)) {
				HeroPlayerInfoVO vo = diZiList[diziId];
				if (vo.diziXiuLian!=null && vo.id == playerId) {
                    // Type 9 stores the value in xinQing and type 10 in chengGongLv. Any other
                    // type reads the value but changes nothing.
                    int operateType = Convert.ToInt16(data.readByte());
                    int cost = data.readInt();
					if (operateType == Convert.ToInt16("9"))
					{
						vo.diziXiuLian.xinQing = cost;
					}else if(operateType == Convert.ToInt16("10"))
					{
						vo.diziXiuLian.chengGongLv = cost;
					}
					
					diZiList[diziId] = vo;
				}
			}

		}

		/// <summary>
		/// Reads nothing from the buffer. The xiulianID config gives an attribute type and amount,
		/// the type is mapped to an attribute key, and amount times beishu is added to that key. A
		/// missing disciple, diziXiuLian, config or mapping makes the call a no-op.
		/// </summary>
		public void byteWriteForXiuLianShuXing(int diziID,int xiulianID, int beishu)
		{
			if (diZiList.ContainsKey(diziID))
			{
				HeroPlayerInfoVO vo = diZiList[diziID];
				if (vo.diziXiuLian!=null)
				{ 
					XiuLianData data = XiuLianConfigData.getSelf().getXiiuLianDataDic(xiulianID);
					if (data != null)
					{
						ShuXingJianSuoData sxData = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(data.zengjialeixing);
						if (sxData != null)
						{
							if (vo.diziXiuLian.shuXingDic.ContainsKey(sxData.id))
							{
								// Values are stored as strings, so the old value is parsed, summed
								// and written back: "10" with zengjiashuxing 3 and beishu 2
								// becomes "16".
								float nowValue = Convert.ToSingle( vo.diziXiuLian.shuXingDic[sxData.id])+Convert.ToSingle(data.zengjiashuxing*beishu);
								vo.diziXiuLian.shuXingDic[sxData.id] = Convert.ToString(nowValue);
							}
							else
							{
								vo.diziXiuLian.shuXingDic.Add(sxData.id,Convert.ToString(data.zengjiashuxing*beishu));
							}
							diZiList[diziID] = vo;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads id and campName, then the level block, money, yuanBao and ShengWang, then tiLi,
		/// nextTiLi and allTiLi, and finally yuanQi, nextYuanQi and allYuanQi.
		/// </summary>
		public void bytesWriteForBaseInfo(IByteBuffer data) {

			id = data.readInt();
            Log.log("id:"+id);
			campName = data.readUTF();
            Log.log("campName:"+campName);
			bytesWriteForUpLv(data);
			money = data.readLong();
            Log.log("money:" + money);
			yuanBao = data.readLong();
            Log.log("yuanBao:" + yuanBao);
			
			ShengWang = data.readInt();

			tiLi = data.readInt();
			nextTiLi = data.readInt();
			allTiLi = data.readInt();

			yuanQi = data.readInt();
			nextYuanQi = data.readInt();
			allYuanQi = data.readInt();
		}
		
		public void bytesWrite(IByteBuffer data) {
			throw new System.NotSupportedException ();
		}
		
		/// <summary>
		/// Scans every goods entry linearly, since the dictionary is keyed by slot. It returns the
		/// first match in enumeration order, or null if nothing matches or goodsList was never
		/// filled.
		/// </summary>
		public GoodsVO getGoodsByGoodsId(int id) 
		{
			if (goodsList != null) 
			{
				foreach (GoodsVO goodsVO in goodsList.Values) 
				{
					if (goodsVO.id == id) 
					{
						return goodsVO;
					}
				}
			}
			return null;
		}
	}
}
