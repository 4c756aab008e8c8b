/*
 * Keeps one lazily created instance mapping the integer in column 0 to an entry holding the raw
 * text of columns 1 and 2. init skips the first two lines and blank ones, and a repeated id makes
 * Dictionary.Add throw; getTheData returns null for ids it lacks.
 */
using System.Collections.Generic;
using System;

public class MeiShiConfigData {
	/// <summary>
	/// 单粒
	/// </summary>
	private static MeiShiConfigData self;
	public static MeiShiConfigData getSelf() {
		if (self == null) {
			self = new MeiShiConfigData();
			return self;
		} else {
			return self;
		}
	}

	private Dictionary<int, meishiconfig> data = new Dictionary<int, meishiconfig>();
	//根据条目id获得其数据  
	public meishiconfig getTheData(int id) {
		if (data.ContainsKey(id)) {
			return data[id];
		} else {
			return null;
		}
	}
	//初始化  
	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; i++) {
			string now = txts[i];  	
			if (now.Length == 0) {
				continue;
			}
			string[] now2 = now.Split('\t');

			meishiconfig nowGI = new meishiconfig();  
			nowGI.id = Convert.ToInt32(now2[0]);
			nowGI.time = (now2[1]);
			nowGI.effect = (now2[2]);
			data.Add(nowGI.id, nowGI);
		}
	}
}


public class meishiconfig {
	public int id;
	public string time;
	public string effect;
}
