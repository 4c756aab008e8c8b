/*
 * Parses a tab-separated table into ZhuangbeituijianData keyed by showId, where three columns hold
 * semicolon-separated id lists. getSelf shares one instance; getZhuangbeituijianData returns null
 * for an unknown showId or before init has run.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 装备推荐配置表（按弟子配置id）
/// </summary>
public class ZhuangbeituijianConfigData {

	private static ZhuangbeituijianConfigData instance = null;
	private Dictionary<int, ZhuangbeituijianData> dataDic;

	public static ZhuangbeituijianConfigData getSelf() {
		if (instance == null) {
			instance = new ZhuangbeituijianConfigData();
		}
		return instance;
	}

	public ZhuangbeituijianConfigData() {
		this.dataDic = new Dictionary<int, ZhuangbeituijianData>();
	}

	public ZhuangbeituijianData getZhuangbeituijianData(int showId) {
		if (dataDic.ContainsKey(showId)) {
			return dataDic[showId];
		}
		return null;
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ZhuangbeituijianData data = new ZhuangbeituijianData();
			data.showId = Convert.ToInt32(now2[0]);
			// A cell of exactly -1 becomes an empty array; any other cell is split on ';' and each
			// piece parsed, so "101;102" gives {101, 102}, while an empty piece, such as one left
			// by a trailing ';', makes int.Parse throw FormatException.
			data.jipingtuijianID = now2[1] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[1].Split(';'), s => int.Parse(s));
			data.zhongjituijianID = Convert.ToInt32(now2[2]);
			data.lvEquipID = now2[3] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[3].Split(';'), s => int.Parse(s));
			data.yuanfengID = now2[4] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[4].Split(';'), s => int.Parse(s));
			dataDic.Add(data.showId, data);
		}
	}
}

public class ZhuangbeituijianData {
	public int showId;//弟子配置id
	public int[] jipingtuijianID;//极品推荐套装id
	public int zhongjituijianID;//终极推荐套装id
	public int[] lvEquipID;//等级装备id
	public int[] yuanfengID;//缘分装备id
}
