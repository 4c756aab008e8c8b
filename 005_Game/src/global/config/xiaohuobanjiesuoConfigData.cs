/*
 * Parses a tab-separated table into xiaohuobanjiesuoData keyed by loc, shared through the single
 * instance getSelf returns; getxiaohuobanData gives null for a loc that is not in the table.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 小伙伴位置解锁配置表
/// </summary>
public class xiaohuobanjiesuoConfigData {

	private static xiaohuobanjiesuoConfigData instance = null;
	private Dictionary<int, xiaohuobanjiesuoData> dataDic;

	public static xiaohuobanjiesuoConfigData getSelf() {
		if (instance == null) {
			instance = new xiaohuobanjiesuoConfigData();
		}
		return instance;
	}

	public xiaohuobanjiesuoConfigData() {
		this.dataDic = new Dictionary<int, xiaohuobanjiesuoData>();
	}

	public xiaohuobanjiesuoData getxiaohuobanData(int loc) {
		if (dataDic.ContainsKey(loc)) {
			return dataDic[loc];
		}
		return null;
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			xiaohuobanjiesuoData data = new xiaohuobanjiesuoData();
			// loc is the dictionary key, so two rows with the same loc make Dictionary.Add throw;
			// unlocklevel must be an integer, or Convert.ToInt32 throws.
			data.loc = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.unlocklevel = Convert.ToInt32(now2[2]);
			dataDic.Add(data.loc, data);
		}
	}
}

public class xiaohuobanjiesuoData {
	public int loc;//位置
	public string name;//名字
	public int unlocklevel;//解锁的队伍等级
}
