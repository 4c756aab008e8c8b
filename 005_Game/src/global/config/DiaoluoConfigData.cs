/*
 * Drop rows keyed by id, each holding three int arrays, one per difficulty column. getSelf creates
 * the single instance on first use, and dataDic is read directly.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 掉落配置表（按小关卡掉落id）
/// </summary>
public class DiaoluoConfigData {

	private static DiaoluoConfigData instance = null;
	public Dictionary<int, DiaoluoData> dataDic;

	public static DiaoluoConfigData getSelf() {
		if (instance == null) {
			instance = new DiaoluoConfigData();
		}
		return instance;
	}

	public DiaoluoConfigData() {
		this.dataDic = new Dictionary<int, DiaoluoData>();
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			DiaoluoData data = new DiaoluoData();
			data.id = Convert.ToInt32(now2[0]);
			// "-1" gives an empty array. Otherwise the column is split on ';'; for example,
			// "101;205" gives {101, 205}, and a non-number throws FormatException.
			data.easyEquipId = now2[1] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[1].Split(';'), s => int.Parse(s));
			data.normalEquipId = now2[2] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[2].Split(';'), s => int.Parse(s));
			data.hardEquipId = now2[3] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[3].Split(';'), s => int.Parse(s));
			// A repeated id makes Dictionary.Add throw ArgumentException.
			dataDic.Add(data.id, data);
		}
	}
}

public class DiaoluoData {
	public int id;
	public int[] easyEquipId;//普通难度掉落装备
	public int[] normalEquipId;//高手难度掉落装备
	public int[] hardEquipId;//宗师难度掉落装备
}
