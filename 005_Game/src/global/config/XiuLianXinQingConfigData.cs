/*
 * Mood rows parsed from tab-separated lines into a dictionary keyed by mood state.
 * getXiuLianXinQingData returns that same dictionary, so callers look up states themselves.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 修炼心情配置表（按心情状态）
/// </summary>
public class XiuLianXinQingConfigData {

	private static XiuLianXinQingConfigData instance = null;
	private Dictionary<int, XiuLianXinQingData> dataDic;

	public static XiuLianXinQingConfigData getSelf() {
		if (instance == null) {
			instance = new XiuLianXinQingConfigData();
		}
		return instance;
	}

	public XiuLianXinQingConfigData() {
		this.dataDic = new Dictionary<int, XiuLianXinQingData>();
	}

	public Dictionary<int, XiuLianXinQingData> getXiuLianXinQingData() {
		return dataDic;
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. Each row needs three columns with an integer
		// first column.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			XiuLianXinQingData data = new XiuLianXinQingData();
			data.id = Convert.ToInt32(now2[0]);
			data.title = now2[1];
			data.desc = now2[2];
			// A repeated state id makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.id, data);
		}
	}
}

public class XiuLianXinQingData {
	public int id;//心情状态
	public string title;//标题
	public string desc;//描述
}
