/*
 * Parses a tab-separated table into damubiaoData keyed by id, shared through the one instance
 * getSelf creates; getdamubiaoData returns null for ids that were not loaded.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 大目标配置表
/// </summary>
public class damubiaoConfigData {

	private static damubiaoConfigData instance = null;
	private Dictionary<int, damubiaoData> dataDic;

	public static damubiaoConfigData getSelf() {
		if (instance == null) {
			instance = new damubiaoConfigData();
		}
		return instance;
	}

	public damubiaoConfigData() {
		this.dataDic = new Dictionary<int, damubiaoData>();
	}

	public damubiaoData getdamubiaoData(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			damubiaoData data = new damubiaoData();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.desc = now2[2];
			// The reward cell is only split on ';' and each piece is left as text, so an empty
			// cell yields a one-element array holding an empty string rather than an empty array.
			data.jiangli = now2[3].Split(';');
			dataDic.Add(data.id, data);
		}
	}
}

public class damubiaoData {
	public int id;
	public string name;//名字
	public string desc;//描述
	public string[] jiangli;//奖励 物品id_数量;...
}
