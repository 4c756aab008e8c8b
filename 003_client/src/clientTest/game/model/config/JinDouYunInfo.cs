/*
 * Parses the fly-pet text table once, on the first lookup, into a static map of JinDouYunInfo
 * records and serves getFlyPet from it. getTxtsArr splits the text into rows and fields, initData
 * fills the map, and the inited flag stops the load from repeating.
 */
using System;
using game.util;

namespace game.model.config
{

	public class JinDouYunInfo
	{
		public string name;
		public int offx;
		public int offy;
		public int id;
		public int spellCount;
		public int skillFrame;
		public bool ishasDerc;
		public int  stand ;
		public int walk ;
		public JinDouYunInfo(int _id, string _name, int _spellCount, int _skillFrame, int _offx, int _offy, bool _ishasDerc,int _stand=4,int _walk=6)
		{
			id = _id;
			name = _name;
			spellCount = _spellCount;
			skillFrame = _skillFrame;
			offx = _offx;
			offy = _offy;
			ishasDerc=_ishasDerc;
			stand=_stand;
			walk=_walk;
		}
		protected static bool inited = false;
		protected static  Dictionary FlyPet = new Dictionary();
		protected static void initData()
		{
			if(inited)
				return;
			// Setting the flag before parsing means the load runs at most once.
			inited = true;
			string[][] rows = getTxtsArr(JinDouYunConfig.jindouyunTxt());
			for (int i = 2; i < rows.Length; i++)
			{
				// Skips short rows, the tab-only spacer row and the empty last line. The \r left
				// on column 10 does no harm, since that column is never read.
				if (rows[i].Length < 10 || rows[i][1].Trim().Length == 0)
					continue;
				FlyPet[rows[i][1]] = new JinDouYunInfo(int.Parse(rows[i][1]), rows[i][2], int.Parse(rows[i][5]), int.Parse(rows[i][6]), int.Parse(rows[i][3]), int.Parse(rows[i][4]),"true".Equals(rows[i][7]),int.Parse(rows[i][8]),int.Parse(rows[i][9]));
			}
		}

		public static JinDouYunInfo getFlyPet(int id)
		{
			if(!inited)
				initData();
			if (FlyPet[id] == null)
				return null;
			
			return (JinDouYunInfo)FlyPet[id];
		}

		public static string[][] getTxtsArr(string str)
		{
			// Each \r before a \n stays at the end of the last field of its row.
			string[] ss = str.Split('\n');
			string[][] ds= new string[ss.Length][];
			for (int i = 0; i < ss.Length; i++)
			{
				ds[i] = ss[i].Split('\t');
			}
			return ds;
		}
	}
}
