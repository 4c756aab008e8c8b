/*
 * Describes one buff row (id, effect, picture, teXiaoId) and keeps a static dictionary of them,
 * filled once from the BuffSkill text table that TxtsProxy supplies through the data facade.
 * getInstance runs initData on first use and returns null when the id is not present.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.model.proxy.txts;
using game.model.proxy;
using game.facade;
using game.log;

namespace game.model.config
{
	public class AllBuffInfo
	{
		public int buffId;//技能id	
		public string effect;//特效			
		public string buffPicture;//Buff图
		public int teXiaoId;


		
		public AllBuffInfo(int buffId,string effect,string buffPicture,int teXiaoId) 
		{
			this.buffId = buffId; 
			this.effect = effect;
			this.buffPicture = buffPicture;
			this.teXiaoId = teXiaoId;
		}
		

		
		public static AllBuffInfo getInstance(int id) {
			if (!inited) {
				initData();
			}			
			if (!buffs.ContainsKey(id)) {
				return null;
			}			
			return (AllBuffInfo)buffs[id];
		}
		
		
		
		
		protected static bool inited = false;
		protected static game.util.Dictionary buffs = new game.util.Dictionary();
		
		protected static void initData() {
			if (inited) {
				return;
			}
			TxtsProxy txts = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(
					ProxyName.TXTS_PROXY).Data as TxtsProxy;			
			string[][] strArr = txts.GetData("BuffSkill");
			// Set before parsing, so later calls never reload the table, even if some rows failed.
			inited = true;
			// Rows 0 and 1 are skipped, so data starts on the third row.
			for (int i = 2; i < strArr.Length; i++) {
				// Each row has its own try, so a row that is short or has non-numeric id or
				// teXiaoId cells is logged and skipped while the rest still load; outside Unity,
				// Log.log shows nothing.
				try {					
					buffs[strArr[i][0]] = new AllBuffInfo(
						int.Parse(strArr[i][0]), strArr[i][1], strArr[i][2],
						int.Parse(strArr[i][3]));			
				} catch (Exception e) {
					Log.log(e);
				}
			}
		}
		
		/// <summary>
		/// Splits text into rows at '\n' and each row into cells at '\t'; for example "a\tb\nc"
		/// gives [[a, b], [c]].
		/// </summary>
		protected static string[][] getTxtsArr(string str) {
			string[] arr = str.Split('\n');
			
			string[][] tmpArr = new string[arr.Length][];
			for (int i = 0; i < arr.Length; i++) {
				tmpArr[i] = arr[i].Split('\t');
			}
			return tmpArr;
		}

	}
}
