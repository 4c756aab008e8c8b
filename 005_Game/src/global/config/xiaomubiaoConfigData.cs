/*
 * Parses a two-column tab-separated table of id and desc into an id-keyed map, shared through the
 * single instance getSelf creates; getxiaomubiaoData returns null for missing ids.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 小目标配置表
/// </summary>
public class xiaomubiaoConfigData {

	private static xiaomubiaoConfigData instance = null;
	private Dictionary<int, xiaomubiaoData> dataDic;

	public static xiaomubiaoConfigData getSelf() {
		if (instance == null) {
			instance = new xiaomubiaoConfigData();
		}
		return instance;
	}

	public xiaomubiaoConfigData() {
		this.dataDic = new Dictionary<int, xiaomubiaoData>();
	}

	public xiaomubiaoData getxiaomubiaoData(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		// Begins at the third line; calling init a second time re-adds the same ids, and
		// Dictionary.Add then throws.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			xiaomubiaoData data = new xiaomubiaoData();
			data.id = Convert.ToInt32(now2[0]);
			data.desc = now2[1];
			dataDic.Add(data.id, data);
		}
	}
}

public class xiaomubiaoData {
	public int id;
	public string desc;//描述
}
