/*
 * Training rows parsed from ten tab-separated columns into a dictionary keyed by id. The
 * overloaded getXiiuLianDataDic returns the whole dictionary when called without an argument, or
 * one row (null if absent) when given an id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 修炼配置表
/// </summary>
public class XiuLianConfigData {

	private static XiuLianConfigData instance = null;
	private Dictionary<int, XiuLianData> dataDic;

	public static XiuLianConfigData getSelf() {
		if (instance == null) {
			instance = new XiuLianConfigData();
		}
		return instance;
	}

	public XiuLianConfigData() {
		this.dataDic = new Dictionary<int, XiuLianData>();
	}

	public Dictionary<int, XiuLianData> getXiiuLianDataDic() {
		return dataDic;
	}

	public XiuLianData getXiiuLianDataDic(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. Columns 0, 3, 6 and 9 must be integers or
		// Convert.ToInt32 throws FormatException.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			XiuLianData data = new XiuLianData();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.icon = now2[2];
			data.pinzhi = Convert.ToInt32(now2[3]);
			data.desc = now2[4];
			data.huodemiaoshu = now2[5];
			data.xiaohaoshengwang = Convert.ToInt32(now2[6]);
			data.zengjialeixing = now2[7];
			data.zengjiamiaoshu = now2[8];
			// zengjialeixing stays a raw key string, paired with this integer amount.
			data.zengjiashuxing = Convert.ToInt32(now2[9]);
			// A repeated id makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.id, data);
		}
	}
}

public class XiuLianData {
	public int id;
	public string name;//名字
	public string icon;//图标
	public int pinzhi;//品质
	public string desc;//描述
	public string huodemiaoshu;//获得描述
	public int xiaohaoshengwang;//消耗声望
	public string zengjialeixing;//增加属性的类型（属性检索key）
	public string zengjiamiaoshu;//增加描述
	public int zengjiashuxing;//增加属性值
}
