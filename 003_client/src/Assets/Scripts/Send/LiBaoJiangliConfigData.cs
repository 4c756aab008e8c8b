/*
 * Holds one lazily created instance whose list keeps gift reward entries in file order, each with
 * a short id, icon name, integer quality level and name from the first four tab columns. Init
 * skips the first two lines and blank ones and only appends, so repeated ids are all kept and a
 * second Init adds the rows again; GetAllLibao returns null before any Init.
 */
using System.Collections.Generic;
using UnityEngine;

public class LiBaoJiangliConfigData {

	private List<LiBaoJiangliConfig> allDatas;
	
	
	private static LiBaoJiangliConfigData instance;
	
	public static LiBaoJiangliConfigData GetSelf() {
		if(instance == null) {
			instance = new LiBaoJiangliConfigData();
		}
		return instance;
	}

	public List<LiBaoJiangliConfig> GetAllLibao() {
		if (allDatas != null) {
			return allDatas;
		}
		return null;
	}



	public void Init(string[] allLines) {
		if (allDatas == null) {
			allDatas = new List<LiBaoJiangliConfig>();
		}

		for (int i = 2; i < allLines.Length; ++i) {
			if (allLines[i].Length == 0) {
				continue;
			}
			string[] thisOne =allLines[i].Split('\t');
			LiBaoJiangliConfig data = new LiBaoJiangliConfig();
			data.id = System.Convert.ToInt16(thisOne[0]);
			data.iconName = thisOne[1];
			data.qualityLevel = System.Convert.ToInt32(thisOne[2]);
			data.Name = thisOne[3];
			allDatas.Add(data);
		}

	}
}


public class LiBaoJiangliConfig {
	public short id;
	public string iconName;
	public int qualityLevel;
	public string Name;
}
