/*
 * Keeps only the first column of each table row as a list of stage ids, and ShouldShowTheDonghua
 * answers with a linear Contains scan over that list; before init runs, it answers false for every
 * id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 动画剧情配置表：进入这些小关卡前先播放剧情动画。
/// </summary>
public class dongHuaJuQingConfigData {

	private static dongHuaJuQingConfigData instance = null;
	private List<int> guanQiaIds;

	public static dongHuaJuQingConfigData getSelf() {
		if (instance == null) {
			instance = new dongHuaJuQingConfigData();
		}
		return instance;
	}

	public dongHuaJuQingConfigData() {
		this.guanQiaIds = new List<int>();
	}

	public bool ShouldShowTheDonghua(int guanQiaId) {
		return guanQiaIds.Contains(guanQiaId);
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			guanQiaIds.Add(Convert.ToInt32(now2[0]));
		}
	}
}
