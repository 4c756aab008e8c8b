/*
 * Keeps one lazily created instance mapping goods ids to GoodsData parsed from tab-separated rows
 * of at least 21 columns, and exposes fixed ids for three particular goods. init skips the first
 * two lines and blank ones, converts the id and seven other columns to integers, and keeps the
 * rest as text. Lookups come in two overloads: one by id, which throws for an unknown id, and one
 * returning the whole dictionary.
 */
using System;
using System.Collections.Generic;

using game.util;

public class GoodsConfigData {
	
	/// <summary>
	/// Ids of specific goods, usable with getGoodsData(int).
	/// </summary>
	public static int LAMIAN_ID = 13000005;	
	public static int YUANQIDAN_ID = 13000006;//元气丹
	public static int COMPETITION_ID = 13000007;//挑战令
	private Dictionary<int, GoodsData> dataDic;//存放标准物品数据的列表
	
	private static GoodsConfigData instance = null;

	public static GoodsConfigData getSelf() {
		if (instance == null) {
			instance = new GoodsConfigData();
		}
		return instance;
	}
	
	/// <summary>
	/// 根据id获取 物品数据。
	/// </summary>
	/// <returns>The goods data.</returns>
	/// <param name="id">Identifier.</param>
	public GoodsData getGoodsData(int id) {
		return dataDic[id];
	}
	
	/// <summary>
	/// 获取所有物品的配置数据。
	/// </summary>
	/// <returns>The goods data.</returns>
	public Dictionary<int, GoodsData> getGoodsData() {
		// Returns the stored dictionary itself, so a caller's changes affect every later lookup.
		return dataDic;
	}
	
	public GoodsConfigData() {
		this.dataDic = new Dictionary<int, GoodsData>();
	}
	
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];
			
			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');
			
			GoodsData goodsData = new GoodsData();
			
			goodsData.id = Convert.ToInt32( now2[0] );
			goodsData.classPath = now2[1];
			goodsData.name = now2[2];
			goodsData.icon2 = now2[3];
			goodsData.rightUse = Convert.ToInt32( now2[4]);
			goodsData.gaiShu = now2[5];
			goodsData.description = now2[6];
			goodsData.quality = Convert.ToInt32( now2[7]);
			goodsData.skillType = now2[8];
			goodsData.type = Convert.ToInt32( now2[9]);
			
			goodsData.timesMax = Convert.ToInt32( now2[10]);
			goodsData.disappearType = Convert.ToInt32( now2[11]);
			goodsData.pileNumber = Convert.ToInt32( now2[12]);
			goodsData.gradeBelow = Convert.ToInt32( now2[13]);
			goodsData.useAudio = now2[14];
			
			// The six effect columns are kept as raw text.
			goodsData.effect1 = now2[15];
			goodsData.effect2 = now2[16];		
			goodsData.effect3 = now2[17];			
			goodsData.effect4 = now2[18];			
			goodsData.effect5 = now2[19];			
			goodsData.effect6 = now2[20];
			
			// Add throws on a repeated id, leaving the rows before it loaded.
			dataDic.Add(goodsData.id,goodsData);
			
		}
	}

}

//============================

	public class GoodsData {
		public const string xiulianXinQing = "9";
		public const string xiulianChengGongLv = "10";

		/*
 * 		id	标识	名字	图标	右键使用(0死灰1可用)	归属	描述	品质	技能类型	物品类型	
 * 次数上限	消失类型	叠加数量	使用等级限制	物品使用音效				特效1	特效2	特效3	特效4	特效5	特效6*/

		public int id;
		public string classPath;
		public string name;
		public string icon2;
		public int rightUse;
		public string gaiShu;
		public string description;
		public int quality;
		public string skillType;
		public int type;			
		
		public int timesMax;//当物品类型为左键使用时该参数有效，表示该物品可以使用的最大次数
		public int disappearType;//消失类型	1	显示	N/A
									//1	显示（为了配置方便，保持id从1开始）
									//2	不显示
		public int pileNumber;//叠加数量
		public int gradeBelow;//使用等级限制	
		public string useAudio;//物品使用音效	
		
		public string effect1;
		public string effect2;
		public string effect3;
		public string effect4;
		public string effect5;
		public string effect6;
	}
