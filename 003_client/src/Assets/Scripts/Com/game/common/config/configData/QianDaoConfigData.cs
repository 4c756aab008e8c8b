/*
 * Keeps one lazily created instance that turns tab-separated lines into entries keyed by the
 * integer in column 0, with column 1 as text, and serves single lookups and random draws without
 * repeats. init must run first; until then getTheData returns null for every id and GetRandomTexts
 * returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace com.game.common.config.configData {
	public class QianDaoConfigData {
		/// <summary>
		/// 单粒
		/// </summary>
		private static QianDaoConfigData self;
		public static QianDaoConfigData getSelf() {
			if (self == null) {
				self = new QianDaoConfigData();
				return self;
			} else {
				return self;
			}
		}


		private Dictionary<int, QianDaoConfig> data = new Dictionary<int, QianDaoConfig>();
		//根据条目id获得其数据  
		public QianDaoConfig getTheData(int id) {
			if (data.ContainsKey(id)) {
				return data[id];
			} else {
				return null;
			}
		}

		

		//初始化  
		public void init(string[] txts) {
			// Index 2 skips the first two lines; a repeated id makes Dictionary.Add throw.
			for (int i = 2; i < txts.Length; i++) {
				string now = txts[i];  
				if (now.Length == 0) {
					continue;
				}
				string[] now2 = now.Split('\t');

				QianDaoConfig qianDaoData = new QianDaoConfig();
				qianDaoData.id = Convert.ToInt32(now2[0]);
				qianDaoData.Txt = (now2[1]);
				data.Add(qianDaoData.id, qianDaoData);
			}
		}
		
		public List<QianDaoConfig> GetRandomTexts(int length) {
			if (length > data.Count || data.Count == 0) {
				return null;
			}

			List<QianDaoConfig> result = new List<QianDaoConfig>();
			
			List<int> keys = data.Keys.ToList();
			int index = -1;
			int keylength = keys.Count;
			System.Random Random = new System.Random();
			
			
			for (int i = 0; i < length; i++) {
				index = Random.Next(0, keylength);
				result.Add(data[keys[index]]);
				
				
				// The drawn slot takes the last live key and the live range shrinks, so no entry
				// is drawn twice: keys [5,7,9], index 0 picks 5, keys become [9,7,9] with range 2.
				keys[index] = keys[keylength - 1];
				keylength--;

				if (keylength == 0)
					break;
			}
			result.ForEach(config => {
				Debug.LogError("  random  id"+config.id+"random texts"+config.Txt);
			});
			
			
			
			return result;

		}

	}
	
	
	public class QianDaoConfig {
		public int id;
		public string Txt;
	}

}
