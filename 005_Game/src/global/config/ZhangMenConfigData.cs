/*
 * Team level rows parsed from seven integer columns into dataDic keyed by level. getZhangMenData
 * returns the row for a level, or null when that level is absent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 掌门（队伍）等级配置表
/// </summary>
public class ZhangMenConfigData {

	private static ZhangMenConfigData instance = null;
	public Dictionary<int, ZhangMenData> dataDic;

	public static ZhangMenConfigData getSelf() {
		if (instance == null) {
			instance = new ZhangMenConfigData();
		}
		return instance;
	}

	public ZhangMenConfigData() {
		this.dataDic = new Dictionary<int, ZhangMenData>();
	}

	public ZhangMenData getZhangMenData(int lv) {
		if (dataDic.ContainsKey(lv)) {
			return dataDic[lv];
		}
		return null;
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. All seven columns go through Convert.ToInt32,
		// so any non-number throws FormatException.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ZhangMenData data = new ZhangMenData();
			data.lv = Convert.ToInt32(now2[0]);
			data.needExp = Convert.ToInt32(now2[1]);
			data.diziNum = Convert.ToInt32(now2[2]);
			data.maxLv = Convert.ToInt32(now2[3]);
			data.maxStrLv = Convert.ToInt32(now2[4]);
			data.rewardYuanBao = Convert.ToInt32(now2[5]);
			data.reward2 = Convert.ToInt32(now2[6]);
			// Keyed by lv, so a repeated level makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.lv, data);
		}
	}
}

public class ZhangMenData {
	public int lv;//队伍等级
	public int needExp;//升级所需威望
	public int diziNum;//可上阵弟子数
	public int maxLv;//弟子等级上限
	public int maxStrLv;//强化等级上限
	public int rewardYuanBao;//升级奖励元宝
	public int reward2;//升级奖励体力
}
