/*
 * Parses a tab-separated item table into an id-keyed map read by getZhaoXianXiaoHao, which returns
 * null for unknown ids; getSelf creates the single shared instance on first call, and init must
 * fill it before lookups find anything.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 招贤消耗物品配置表
/// </summary>
public class ZhaoXianXiaoHaoConfigData {

	private static ZhaoXianXiaoHaoConfigData instance = null;
	private Dictionary<int, ZhaoXianXiaoHaoData> dataDic;

	public static ZhaoXianXiaoHaoConfigData getSelf() {
		if (instance == null) {
			instance = new ZhaoXianXiaoHaoConfigData();
		}
		return instance;
	}

	public ZhaoXianXiaoHaoConfigData() {
		this.dataDic = new Dictionary<int, ZhaoXianXiaoHaoData>();
	}

	public ZhaoXianXiaoHaoData getZhaoXianXiaoHao(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		// Starts at the third line and skips only zero-length lines; each row needs five columns
		// or indexing throws, and a non-numeric type, quality or num cell makes Convert.ToInt32
		// throw FormatException.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ZhaoXianXiaoHaoData data = new ZhaoXianXiaoHaoData();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.type = Convert.ToInt32(now2[2]);
			data.quality = Convert.ToInt32(now2[3]);
			data.num = Convert.ToInt32(now2[4]);
			dataDic.Add(data.id, data);
		}
	}
}

public class ZhaoXianXiaoHaoData {
	public int id;//物品id
	public string name;//名字
	public int type;//1装备 2武学 3阵法 4物品
	public int quality;//品质
	public int num;//消耗数量
}
