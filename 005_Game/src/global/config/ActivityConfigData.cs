/*
 * Activity notice rows parsed from tab-separated lines into a list in file order. getSelf creates
 * the single instance on first use, and init appends, so calling init again adds the rows a second
 * time.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 活动公告配置表
/// </summary>
public class ActivityConfigData {

	private static ActivityConfigData instance = null;
	private List<ActivityConfig> datas;

	public static ActivityConfigData getSelf() {
		if (instance == null) {
			instance = new ActivityConfigData();
		}
		return instance;
	}

	public ActivityConfigData() {
		this.datas = new List<ActivityConfig>();
	}

	public List<ActivityConfig> getThedatas() {
		return datas;
	}

	public void init(string[] txts) {
		// Starts at index 2, skipping the first two lines, and also skips empty lines.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			ActivityConfig data = new ActivityConfig();
			data.title = now2[0];
			data.content = now2[1];
			// Only the exact text "1" in the third column sets isNew.
			data.isNew = now2[2] == "1";
			datas.Add(data);
		}
	}
}

public class ActivityConfig {
	public string title;//标题
	public string content;//内容（##换行）
	public bool isNew;//1新
}
