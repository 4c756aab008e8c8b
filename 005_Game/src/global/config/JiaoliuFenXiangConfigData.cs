/*
 * Share-text rows parsed from tab-separated lines into a list in file order. getSelf creates the
 * single instance on first use, and init appends, so a second call duplicates rows.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 交流分享配置表
/// </summary>
public class JiaoliuFenXiangConfigData {

	private static JiaoliuFenXiangConfigData instance = null;
	private List<JiaoliuFenXiangConfig> datas;

	public static JiaoliuFenXiangConfigData getSelf() {
		if (instance == null) {
			instance = new JiaoliuFenXiangConfigData();
		}
		return instance;
	}

	public JiaoliuFenXiangConfigData() {
		this.datas = new List<JiaoliuFenXiangConfig>();
	}

	public List<JiaoliuFenXiangConfig> getThedatas() {
		return datas;
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. Each row needs at least two tab-separated
		// columns.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			JiaoliuFenXiangConfig data = new JiaoliuFenXiangConfig();
			data.title = now2[0];
			data.content = now2[1];
			datas.Add(data);
		}
	}
}

public class JiaoliuFenXiangConfig {
	public string title;//标题
	public string content;//内容
}
