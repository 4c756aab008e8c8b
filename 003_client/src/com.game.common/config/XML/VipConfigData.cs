/*
 * Loads one row per vip level into a dictionary keyed by that level, reading a subset of columns
 * and returning a row by level.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.game.common.config.configData
{
	public class VipConfigData
	{
		private static VipConfigData instance;
		
		private Dictionary<int,VipData> dataDic;
		
		public VipConfigData()
		{
			dataDic = new Dictionary<int,VipData>();
		}
		
		public static VipConfigData getSelf()
		{
			if(instance == null)
			{
				instance = new VipConfigData();
			}
			return instance;
		}

		public VipData getVipData(int id)
		{
			// Throws KeyNotFoundException for a level that init did not load.
			return dataDic[id];
		}
		public void init(string[] txts) {
				for (int i = 2; i < txts.Length; i++)
				{
					string txt = txts[i];
					if (txt.Length == 0)
					{
						continue;
					}
					// Columns 6, 7 and 10-14 are skipped, and des comes from column 15, so a row
					// needs at least 16 columns.
					string[] strs = txt.Split('\t');
					// extromoney, herorushtimes, chicken, yuanqidan, pktimes, friendORenemy and
					// skip are never assigned here, so they stay 0.
					VipData vipData = new VipData();
					
					vipData.viplevel = int.Parse (strs [0]);
					vipData.goldadd = int.Parse (strs [1]);
					vipData.boxid = int.Parse (strs [2]);
					vipData.boxprice = strs [3];
					vipData.xbleper = int.Parse (strs[4]);
					vipData.xblerange = strs[5];
					//type add buyMax	
					vipData.tili = System.Convert.ToInt32(strs[8]);
					vipData.yuanqi = System.Convert.ToInt32(strs[9]);
					//onekeyadd goldbox silverbox copperbox
					//propmemberid	        
					//des
					vipData.des = new List<string>(strs[15].Split (';'));				
					// des keeps empty pieces from the ';' split, so 'a;;b' gives three entries. A
					// repeated vip level throws ArgumentException.
					dataDic.Add(vipData.viplevel,vipData);
				}
		}
	}

	//vipData
	public class VipData
	{
		//vip等级
		public int viplevel;
		
		//追加金钱
		public int goldadd;
		
		//宝箱id
		public int boxid;
		
		//宝箱价格
		public string boxprice;
		
		//每日统领次数
		public int xbleper;
		
		//三连统帅范围
		public string xblerange;
		
		//追加购买的额度__暂未开启
		public int extromoney;
		
		//临时上阵英雄的上限
		public int herorushtimes;
		
		//立即回复领取的上限
		public int tili;
		
		//元气值领取上限
		public int yuanqi;
		
		//鸡蛋上限
		public int chicken;
		
		//缘起淡上限
		public int yuanqidan;
		
		//可以增加好友的上线
		public int pktimes;
		
		//好友/敌人上限追加
		public int friendORenemy;
		
		//跳过剧情
		public int skip;
		
		//描述
		public List<string> des;
	}
}
