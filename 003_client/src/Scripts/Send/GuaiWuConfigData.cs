/*
 * Keeps one lazily created instance mapping monster ids to records parsed from tab-separated rows.
 * init skips the first two lines and blank ones and needs at least 28 columns per row; only the
 * id, quality and last column become integers, while level, skill and every stat stay as raw text
 * for callers to parse. getGuaiWuData indexes the dictionary directly, so an id not loaded throws
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

using game.util;

public class GuaiWuConfigData {
	private Dictionary<int, GuaiWuData> dataDic = null;
	
	private static GuaiWuConfigData instance = null;
	
	
	public GuaiWuConfigData() {
		this.dataDic = new Dictionary<int, GuaiWuData>();
	}
	
	public static GuaiWuConfigData getSelf() {

		if (instance == null)
		{
			instance = new GuaiWuConfigData();
		}
		
		return instance;
	}
	
	public GuaiWuData getGuaiWuData(int id)
	{
			
		return this.dataDic[id];
	}
	
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];
			
			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');
			
			GuaiWuData guaiWuData = new GuaiWuData();
			
			guaiWuData.id = int.Parse( now2[ 0 ] );
			guaiWuData.name = now2[1];
			guaiWuData.showId = now2[2];
			
			guaiWuData.quality = int.Parse( now2[ 3 ] );
			guaiWuData.level = now2[4];
			guaiWuData.skillid = now2[5];
			guaiWuData.xingBie = now2[6];
			
			guaiWuData.hp = now2[7];
			guaiWuData.wuLi = now2[8];
			guaiWuData.neiLi = now2[9];
			guaiWuData.shenFa = now2[10];
			guaiWuData.fangYu = now2[11];
			
			guaiWuData.mingZhong = now2[12];
			guaiWuData.shanBi = now2[13];
			guaiWuData.baoJi = now2[14];
			guaiWuData.kangBao = now2[15];
			guaiWuData.huiXin = now2[16];
			
			guaiWuData.wuXueShiFangGaiLv = now2[17];
			guaiWuData.wuXuePoHuaiLiGaiLv = now2[18];
			guaiWuData.huaJieGaiLv = now2[19];
			guaiWuData.huaJieJianShang = now2[20];
			guaiWuData.beiHuaJieGaiLv = now2[21];
			
			guaiWuData.beiHuaJieJianShang = now2[22];
			guaiWuData.jinGang = now2[23];
			
			guaiWuData.wuXu = now2[24];
			guaiWuData.fanJi = now2[25];
			guaiWuData.puTongGongJi = now2[26];

			// Column 27 is converted to an integer and must hold a number.
			guaiWuData.pugongzhenpin = System.Convert.ToInt32(now2[27]);

			// Indexer assignment lets a later row with the same id replace the earlier one instead
			// of throwing.
			dataDic[guaiWuData.id] = guaiWuData;
			
		}
	}
}
//============================
public class GuaiWuData {
	public int id;
	public string name;
	public string showId;
	
	public int quality;
	public string level;
	public string skillid;
	public string xingBie;
	
	/// <summary>
	/// Columns 7 through 26 are held as unparsed strings, so a malformed number surfaces only where
	/// a caller converts it.
	/// </summary>
	public string hp;
	public string wuLi;
	public string neiLi;
	public string shenFa;
	public string fangYu;
	
	public string mingZhong;
	public string shanBi;
	public string baoJi;
	public string kangBao;
	public string huiXin;

	
	public string wuXueShiFangGaiLv;
	public string wuXuePoHuaiLiGaiLv;	
	public string huaJieGaiLv;		
	public string huaJieJianShang;	
	public string beiHuaJieGaiLv;			
	public string beiHuaJieJianShang;			
	public string jinGang;			
	public string wuXu;			
	public string fanJi;
	public string puTongGongJi;
	public int pugongzhenpin;
}
