/*
 * Keeps one lazily created instance mapping equipment ids to EquipData from tab-separated rows of
 * at least 18 columns. init skips the first two lines, blank ones and any row whose column 7 is
 * exactly "-1". Only id, pinZhi, ztype, canPian, initUpgardeCoins and suitID are parsed to
 * numbers; the rest stay as text. getEquipData indexes directly, so an unknown id throws.
 */
using System;
using System.Collections.Generic;

using game.util;

public class EquipConfigData {

	public Dictionary<int, EquipData> dataDic;
	
	private static EquipConfigData instance = null;
	
	public EquipConfigData() {
		this.dataDic = new Dictionary<int, EquipData>();
	}
	
	public static EquipConfigData getSelf() {
		if (instance == null) {
			instance = new EquipConfigData();
		}
		return instance;
	}
	
	public EquipData getEquipData(int id)
	{
		return dataDic[id];
	}
	
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];

			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');
			// The check runs before any parsing, so a skipped row may hold malformed values
			// elsewhere without failing init.
			if(now2[7].Equals("-1"))
			{
				continue;
			}
			EquipData equipData = new EquipData();
			
			equipData.id = Convert.ToInt32( now2[0] );
			equipData.name = now2[1];
			equipData.classPath = now2[2];
			equipData.icon = now2[3];
			equipData.desc = now2[4];
			equipData.pinZhi = Convert.ToInt16( now2[5]);
			equipData.ztype = Convert.ToInt16( now2[6]);
			equipData.shuXingDef = now2[7];
			equipData.chengZhang = now2[8];
			equipData.shuXingFuJia = now2[9];
			equipData.yuanFenDiZi = now2[10];
			equipData.yuanFenMing = now2[11];
			equipData.yuanFenDesc = now2[12];
			equipData.yuanFenJiaCheng = now2[13];
			equipData.canPian = Convert.ToInt16(now2[14]);
			equipData.shenJia = now2[15];
			equipData.initUpgardeCoins = Convert.ToInt32(now2[16]);
			equipData.suitID = Convert.ToInt32(now2[17]);
			
			
			// Indexer assignment lets a later row with the same id replace the earlier one.
			dataDic[equipData.id] = equipData;
			
		}
	}
}

//=====================
//============================
public class EquipData {
	/*
		id	名称	classPath	图标	Desc	品质	类型	属性	可培养属性及范围	附加属性	缘分递资	缘分名	缘分描述	缘分加成	自锻属性	碎片	身价	强化消费	*/
	public int id;
	public string name;
	public string classPath;
	public string icon;
	public string desc;
	public int pinZhi;
	public int ztype;
	public string shuXingDef;
	public string chengZhang;
	public string shuXingFuJia;
	public string yuanFenDiZi;
	public string yuanFenMing;
	public string yuanFenDesc;
	public string yuanFenJiaCheng;

	public int canPian;
	public string shenJia;
	public int initUpgardeCoins;
	
	public int suitID;//所属套装ID
}
