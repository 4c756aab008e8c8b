/*
 * Dungeon rows parsed from tab-separated lines into a dictionary keyed by id. getSelf creates the
 * single instance on first use, and getfubenData returns null for an unknown id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 大蛇前台副本配置表
/// </summary>
public class DasheQiantaiConfigData {

	private static DasheQiantaiConfigData instance = null;
	private Dictionary<int, DasheQiantaiConfig> dataDic;

	public static DasheQiantaiConfigData getSelf() {
		if (instance == null) {
			instance = new DasheQiantaiConfigData();
		}
		return instance;
	}

	public DasheQiantaiConfigData() {
		this.dataDic = new Dictionary<int, DasheQiantaiConfig>();
	}

	public DasheQiantaiConfig getfubenData(int id) {
		if (dataDic.ContainsKey(id)) {
			return dataDic[id];
		}
		return null;
	}

	public void init(string[] txts) {
		// Skips the first two lines and any empty line. Each row needs six columns, otherwise
		// indexing throws IndexOutOfRangeException; a non-numeric id or quality throws
		// FormatException.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			DasheQiantaiConfig data = new DasheQiantaiConfig();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.iconName = now2[2];
			data.iconQuality = Convert.ToInt32(now2[3]);
			data.AwardDiscribe = now2[4];
			data.GuanKaDiscribe = now2[5];
			// Dictionary.Add throws ArgumentException for a repeated id, including rows loaded
			// again by a second init call.
			dataDic.Add(data.id, data);
		}
	}
}

public class DasheQiantaiConfig {
	public int id;//副本id
	public string name;//名字
	public string iconName;//图标
	public int iconQuality;//品质
	public string AwardDiscribe;//奖励描述
	public string GuanKaDiscribe;//关卡描述
}
