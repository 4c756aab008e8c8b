/*
 * Keeps one lazily created instance mapping disciple ids to DiZiData parsed from tab-separated
 * rows. init skips the first two lines and blank ones. Base values come from columns 8-13 and
 * 22-26, per-level growth from 14-19 and 27-31 as floats, and sex, attr and quality are also
 * turned into display strings through UtilTools. Columns 32 and 33 are not read. GetDiziData
 * indexes directly, so an unknown id throws.
 */
using System;
using System.Collections.Generic;

using game.util;

public class DiZiCofigData {
	public Dictionary<int, DiZiData> dataDic;
	
	private static DiZiCofigData instance = null;
	
	public DiZiCofigData() {
		this.dataDic = new Dictionary<int, DiZiData>();
	}
	
	public DiZiData GetDiziData(int id)
	{
		return this.dataDic[id];
	}
	
	public static DiZiCofigData getSelf() {
		if (instance == null) {
			instance = new DiZiCofigData();
		}
		return instance;
	}
	
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];
			
			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');
			
			DiZiData diZiData = new DiZiData();
			
			diZiData.id = Convert.ToInt32( now2[0] );
			diZiData.name = now2[1];
			diZiData.showId = now2[2];
			diZiData.des = now2[3];
			// Convert.ToInt16 limits these columns to -32768..32767 even though the fields are
			// int; a larger value throws OverflowException.
			diZiData.sex = Convert.ToInt16( now2[4]);
			// The text form is derived from the parsed number, so both always come from the same
			// column.
			diZiData.sexStr = UtilTools.GetSex((int) diZiData.sex);
			diZiData.attr = Convert.ToInt16( now2[5]);
			diZiData.attrStr = UtilTools.GetAttr((int) diZiData.attr);
			diZiData.quality = Convert.ToInt16( now2[6]);
			diZiData.qualityStr = UtilTools.GetQuality((int) diZiData.quality);
			diZiData.defSkill = Convert.ToInt32(now2[7]);
			diZiData.qiXueDef = Convert.ToInt16(now2[8]);
			diZiData.wuGongDef = Convert.ToInt16(now2[9]);
			diZiData.neiLiDef = Convert.ToInt16(now2[10]);
			diZiData.shenFaDef = Convert.ToInt16(now2[11]);
			diZiData.fangYuDef = Convert.ToInt16(now2[12]);
			diZiData.zhenQiDef = Convert.ToInt16(now2[13]);
			diZiData.qiXueAdd = Convert.ToSingle(now2[14]);
			diZiData.wuGongAdd = Convert.ToSingle(now2[15]);
			diZiData.neiLiAdd = Convert.ToSingle(now2[16]);
			diZiData.shenFaAdd = Convert.ToSingle(now2[17]);
			diZiData.fangYuAdd = Convert.ToSingle(now2[18]);
			diZiData.zhenQiAdd = Convert.ToSingle(now2[19]);
			// Column 20 is parsed as a number, while column 21 stays raw text.
			diZiData.getNeedHunPo= Convert.ToInt16(now2[20]);
			diZiData.breakNeedHunPo = now2[21];

			diZiData.mingZhongDef = Convert.ToInt16(now2[22]);
			diZiData.shanBiDef = Convert.ToInt16(now2[23]);
			diZiData.baoJiDef = Convert.ToInt16(now2[24]);
			diZiData.kangBaoDef = Convert.ToInt16(now2[25]);
			diZiData.huiXinDef = Convert.ToInt16(now2[26]);
			diZiData.mingZhongAdd = Convert.ToSingle(now2[27]);
			diZiData.shanBiAdd = Convert.ToSingle(now2[28]);
			diZiData.baoJiAdd = Convert.ToSingle(now2[29]);
			diZiData.kangBaoAdd = Convert.ToSingle(now2[30]);
			diZiData.huiXinAdd = Convert.ToSingle(now2[31]);

			// Column 34 holds "value;growth": "1200;1.5" gives shenJia 1200 and shenJiaAdd 1.5; a
			// value without ';' throws on index 1.
			diZiData.shenJia = Convert.ToInt32(now2[34].Split(';')[0]);
			diZiData.shenJiaAdd = Convert.ToSingle(now2[34].Split(';')[1]);
			diZiData.yuanfenId = now2[35];
			diZiData.putonggongji = now2[36];//普通弟子用的技能
			diZiData.pugongzhenpin = Convert.ToInt32(now2[37]);


			// Add throws on a repeated id.
			dataDic.Add(diZiData.id,diZiData);
		}
	}
}
//=====================
//============================
public class DiZiData {
	public int id;
	public string name;
	public string showId;
	public string des;
	public int sex;//1=主角 2=男性 3=女性
	public string sexStr;
	public int attr;	
	public string attrStr;
	public int quality;
	public string qualityStr;
	
	public int defSkill;
	
	/// <summary>
	/// Base values read from columns 8 to 13.
	/// </summary>
	public int qiXueDef;
	public int wuGongDef;
	public int neiLiDef;
	public int shenFaDef;
	public int fangYuDef;
	public int zhenQiDef;
	
	public float qiXueAdd;//自动成长
	public float wuGongAdd;
	public float neiLiAdd;
	public float shenFaAdd;
	public float fangYuAdd;
	public float zhenQiAdd;
	
	public int getNeedHunPo;
	public string breakNeedHunPo;//弟子突破时需要消耗的魂魄数量
	
	/// <summary>
	/// Columns 22 to 26 fill these base values and columns 27 to 31 the matching growth floats.
	/// </summary>
	public int mingZhongDef;
	public int shanBiDef; 
	public int baoJiDef;
	public int kangBaoDef;
	public int huiXinDef;
	public float mingZhongAdd;
	public float shanBiAdd;
	public float baoJiAdd;
	public float kangBaoAdd;
	public float huiXinAdd;
	
	public string yuanfenId;
	
	public int shenJia;//弟子的身价
	public float shenJiaAdd;
	
	/// <summary>
	/// 弟子的技能
	/// </summary>
	public string putonggongji;
	public int pugongzhenpin;//普通弟子的颜色
}
