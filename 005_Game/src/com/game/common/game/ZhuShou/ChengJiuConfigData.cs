/*
 * Holds achievement rows parsed from tab-separated text in a lazily created singleton, keyed by
 * id; GameConfigLoader finds it by name and calls getSelf, then init.
 */
using System;
using System.Collections.Generic;

namespace com.game.common.game.ZhuShou
{
	/// <summary>
	/// 成就配置表
	/// </summary>
	public class ChengJiuConfigData {

		private static ChengJiuConfigData instance = null;
		private Dictionary<int, ChengJiuData> dataDic;

		public static ChengJiuConfigData getSelf() {
			if (instance == null) {
				instance = new ChengJiuConfigData();
			}
			return instance;
		}

		public ChengJiuConfigData() {
			this.dataDic = new Dictionary<int, ChengJiuData>();
		}

		public Dictionary<int, ChengJiuData> getDataDic() {
			return dataDic;
		}

		public void init(string[] txts) {
			// Rows 0 and 1 are headers and empty lines are skipped; a repeated id makes
			// Dictionary.Add throw, and so does a second init on the same instance.
			for (int i = 2; i < txts.Length; ++i) {
				string now = txts[i];
				if (now.Length == 0)
					continue;

				string[] now2 = now.Split('\t');
				ChengJiuData data = new ChengJiuData();
				data.id = Convert.ToInt32(now2[0]);
				data.name = now2[1];
				data.desc = now2[2];
				data.icon = now2[3];
				data.param = Convert.ToInt32(now2[4]);
				//奖励：类型_数量;类型_数量
				foreach (string jiangLi in now2[5].Split(';')) {
					string[] kv = jiangLi.Split('_');
					data.jiangLi.Add(Convert.ToInt32(kv[0]), Convert.ToInt32(kv[1]));
				}
				dataDic.Add(data.id, data);
			}
		}
	}
}

/// <summary>
/// 一条成就
/// </summary>
public class ChengJiuData {
	public int id;
	public string name;
	public string desc;
	public string icon;
	public int param;//完成所需的进度
	public Dictionary<int, int> jiangLi = new Dictionary<int, int>();//奖励类型→数量
}
