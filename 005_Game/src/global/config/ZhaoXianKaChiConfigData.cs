/*
 * Parses a tab-separated table into an id-keyed map of id and name, kept in one instance that
 * getSelf creates on first call; lookups return null until init has filled it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 招贤卡池配置表（弟子）
/// </summary>
public class ZhaoXianKaChiConfigData {

	private static ZhaoXianKaChiConfigData instance = null;
	private Dictionary<int, ZhaoXianKaChi> dataDic;

	public static ZhaoXianKaChiConfigData getSelf() {
		if (instance == null) {
			instance = new ZhaoXianKaChiConfigData();
		}
		return instance;
	}

	public ZhaoXianKaChiConfigData() {
		this.dataDic = new Dictionary<int, ZhaoXianKaChi>();
	}

	public ZhaoXianKaChi getZhaoXianKaChi(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		// Reading begins at the third line, so the first two are never parsed; a repeated id makes
		// Dictionary.Add throw ArgumentException.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ZhaoXianKaChi data = new ZhaoXianKaChi();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			dataDic.Add(data.id, data);
		}
	}
}

public class ZhaoXianKaChi {
	public int id;//弟子id
	public string name;//名字
}
