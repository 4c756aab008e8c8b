/*
 * Local notification rows parsed from tab-separated lines into a dictionary keyed by id.
 * getNotificationConfigDic hands out that same dictionary.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 本地推送配置表
/// </summary>
public class NotificationConfigData {

	private static NotificationConfigData instance = null;
	private Dictionary<int, NotificationConfig> dataDic;

	public static NotificationConfigData getSelf() {
		if (instance == null) {
			instance = new NotificationConfigData();
		}
		return instance;
	}

	public NotificationConfigData() {
		this.dataDic = new Dictionary<int, NotificationConfig>();
	}

	public Dictionary<int, NotificationConfig> getNotificationConfigDic() {
		return dataDic;
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. The id and cycle must be integers; time and
		// desc are kept as raw text without checks.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			NotificationConfig data = new NotificationConfig();
			data.id = Convert.ToInt32(now2[0]);
			data.cycle = Convert.ToInt32(now2[1]);
			data.time = now2[2];
			data.desc = now2[3];
			// A repeated id makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.id, data);
		}
	}
}

public class NotificationConfig {
	public int id;
	public int cycle;//1每天
	public string time;//hh:mm
	public string desc;//内容
}
