/*
 * Lazily creates one instance that parses tab-separated rows into JuQingData keyed by column 0.
 * Each row also gives two more ids and two '#'-separated lists that each become a number-to-text
 * map. init must run before getTheData, since the dictionary is only created there. A row without
 * exactly five columns, or a list segment under two characters, ends init at once, keeping only
 * the rows already added.
 */
using System.Collections.Generic;
using UnityEngine;

public class JuQingConfigData {
	private static JuQingConfigData instance;
	public static JuQingConfigData GetSelf() {
		if (instance == null) {
			instance = new JuQingConfigData();
		}
		return instance;
	}
	
	private Dictionary<int, JuQingData> DataDC;


	public JuQingData getTheData(int bigLevel) {
		if (JuQingConfigData.GetSelf().DataDC.ContainsKey(bigLevel)) {
			return DataDC[bigLevel];
		}
		else {
			return null;
		}
	}

	public void init(string[] txts) {
		if (DataDC == null) {
			DataDC = new Dictionary<int, JuQingData>();
		}
		
		for (int i = 1; i < txts.Length; ++i) {
			string[] str = txts[i].Split('\t');
			if (str.Length != 5) {
				return;
			}
			JuQingData data = new JuQingData();
			data.BigLevel = System.Convert.ToInt32(str[0]);
			data.LeftID = System.Convert.ToInt32(str[1]);
			data.RightID = System.Convert.ToInt32(str[2]);
			// The loop starts past index 0, so any text before the first '#' is ignored.
			string[] Lstr = str[3].Split('#');
			for (int j = 1; j < Lstr.Length; ++j) {
				char[] cs = Lstr[j].ToCharArray();
				if (cs.Length < 2) {
					return;
				}
				//取左边数据
				string strl = "";
				bool isNext = false;
				string strr ="";

				// Leading digits form the key and everything from the first non-digit on forms the
				// text: "12run" gives 12 and "run"; a segment starting with a non-digit leaves the
				// key empty, which Convert.ToInt32 rejects.
				for (int k = 0; k < cs.Length; ++k) {
					if (char.IsNumber(cs[k]) && !isNext) {
						strl = strl + cs[k];
					}
					else  if (!isNext && !(char.IsNumber(cs[k]))) {
						//是动作
						isNext = true;
						strr = strr+ cs[k];
					}
					else if (isNext) {
						strr = strr +cs[k];
					}
				}
				data.LeftDL.Add(System.Convert.ToInt32(strl),strr);
				
			}

			string[] Rstr = str[4].Split('#');
			for (int r= 1; r < Rstr.Length; ++r) {
				char[] cs = Rstr[r].ToCharArray();
				if (cs.Length < 2) {
					return;
				}
				//取右边数据
				string strl = "";
				bool isNext = false;
				string strr ="";
				
				for (int k = 0; k < cs.Length; ++k) {
					if (char.IsNumber(cs[k]) && !isNext) {
						strl = strl + cs[k];
					}
					else  if (!isNext && !(char.IsNumber(cs[k]))) { 
						//是动作
						isNext = true;
						strr = strr+ cs[k];

						
					}
					else if (isNext ) {
						strr = strr +cs[k];
					}
				}
				data.RightDL.Add(System.Convert.ToInt32(strl),strr);
				
				
				
			}
			// A repeated level makes Add throw.
			DataDC.Add(data.BigLevel,data);
		}
	}
}

public class JuQingData {
	public int BigLevel = -1;
	public int LeftID = -1;
	public int RightID = -1;
	/// <summary>
	/// ID  跟strr
	/// </summary>
	public Dictionary<int,string> LeftDL = new Dictionary<int, string>();
	public Dictionary<int,string> RightDL = new Dictionary<int, string>();
	
}
