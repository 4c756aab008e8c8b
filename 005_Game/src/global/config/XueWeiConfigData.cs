/*
 * Acupoint rows parsed from seven tab-separated columns into the public dataDic keyed by id. No
 * lookup helper exists, so callers index dataDic directly.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 穴位（经脉）配置表
/// </summary>
public class XueWeiConfigData {

	private static XueWeiConfigData instance = null;
	public Dictionary<int, XueWeiData> dataDic;

	public static XueWeiConfigData getSelf() {
		if (instance == null) {
			instance = new XueWeiConfigData();
		}
		return instance;
	}

	public XueWeiConfigData() {
		this.dataDic = new Dictionary<int, XueWeiData>();
	}

	public void init(string[] txts) {
		// Skips the first two lines and empty lines. Columns 0, 2 and 5 must be integers.
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			XueWeiData data = new XueWeiData();
			data.id = Convert.ToInt32(now2[0]);
			data.name = now2[1];
			data.pinZhi = Convert.ToInt32(now2[2]);
			data.icon = now2[3];
			// shuxing is kept as the raw text and not split here.
			data.shuxing = now2[4];
			data.shengjiExp = Convert.ToInt32(now2[5]);
			data.desc1 = now2[6];
			// A repeated id makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.id, data);
		}
	}
}

public class XueWeiData {
	public int id;
	public string name;//名字
	public int pinZhi;//品质
	public string icon;//图标
	public string shuxing;//属性 key:值
	public int shengjiExp;//升级经验
	public string desc1;//描述
}
