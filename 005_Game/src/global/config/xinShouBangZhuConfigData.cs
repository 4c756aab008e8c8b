/*
 * Loads help entries into a list in file order rather than a keyed map, so rows with the same
 * index value are all kept, and index plays no part in ordering or lookup.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 新手帮助配置表
/// </summary>
public class xinShouBangZhuConfigData {

	private static xinShouBangZhuConfigData instance = null;
	private List<xinshouBangZhuConfig> datas;

	public static xinShouBangZhuConfigData getSelf() {
		if (instance == null) {
			instance = new xinShouBangZhuConfigData();
		}
		return instance;
	}

	public xinShouBangZhuConfigData() {
		this.datas = new List<xinshouBangZhuConfig>();
	}

	/// <summary>
	/// Returns the shared list itself, so a caller that sorts or edits it changes what every later
	/// caller sees.
	/// </summary>
	public List<xinshouBangZhuConfig> getTheDatas() {
		return datas;
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			xinshouBangZhuConfig data = new xinshouBangZhuConfig();
			data.index = Convert.ToInt32(now2[0]);
			data.title = now2[1];
			data.content = now2[2];
			datas.Add(data);
		}
	}
}

public class xinshouBangZhuConfig {
	public int index;//序号
	public string title;//标题
	public string content;//内容（##换行）
}
