/*
 * Parses a thirteen-column tab-separated table into ZhenFaData records keyed by id, held in the
 * one instance getSelf returns. There is no lookup method: dataDic is public and callers read it
 * directly, so it stays empty until init runs.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 阵法配置表
/// </summary>
public class ZhenFaConfigData {

	private static ZhenFaConfigData instance = null;
	public Dictionary<int, ZhenFaData> dataDic;

	public static ZhenFaConfigData getSelf() {
		if (instance == null) {
			instance = new ZhenFaConfigData();
		}
		return instance;
	}

	public ZhenFaConfigData() {
		this.dataDic = new Dictionary<int, ZhenFaData>();
	}

	public void init(string[] txts) {
		// The first two lines are never parsed; a row with fewer than 13 columns throws
		// IndexOutOfRangeException, and a duplicate id throws from Dictionary.Add.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ZhenFaData data = new ZhenFaData();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.pinZhi = Convert.ToInt32(now2[2]);
			data.icon = now2[3];
			data.desc = now2[4];
			// shenJia and the three position bonuses are kept as raw strings; nothing in this
			// class parses them.
			data.shenJia = now2[5];
			data.zhenShouPlus = now2[6];
			data.zhenZhongPlus = now2[7];
			data.zhenWeiPlus = now2[8];
			data.zhenFaJingYan = Convert.ToInt32(now2[9]);
			data.zhenFaJingYanGrow = Convert.ToInt32(now2[10]);
			data.zhenFaXieDaiJingYan = Convert.ToInt32(now2[11]);
			data.zhenFaXieDaiJingYanGrow = Convert.ToInt32(now2[12]);
			dataDic.Add(data.id, data);
		}
	}
}

public class ZhenFaData {
	public int id;//阵法id
	public string name;//名字
	public int pinZhi;//品质
	public string icon;//图标
	public string desc;//描述
	public string shenJia;//身价（成长公式）
	public string zhenShouPlus;//阵首加成 属性:值
	public string zhenZhongPlus;//阵中加成
	public string zhenWeiPlus;//阵尾加成
	public int zhenFaJingYan;//升级经验
	public int zhenFaJingYanGrow;//升级经验成长
	public int zhenFaXieDaiJingYan;//被吞噬时提供的经验
	public int zhenFaXieDaiJingYanGrow;//被吞噬经验成长
}
