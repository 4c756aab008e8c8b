/*
 * Keeps one lazily created instance whose public dictionary, created by the constructor, maps the
 * integer in column 0 to a record of its name, integer type and two raw text columns. init skips
 * the first two lines and blank ones; there is no lookup method, so callers index dataDic
 * directly.
 */
using System;
using System.Collections.Generic;

using game.util;

public class DiZiYuanFenConfigData {
	public Dictionary<int, DiZiYuanFenData> dataDic;
	
	private static DiZiYuanFenConfigData instance = null;
	
	public DiZiYuanFenConfigData() {
		this.dataDic = new Dictionary<int, DiZiYuanFenData>();
	}
	
	public static DiZiYuanFenConfigData getSelf() {
		if (instance == null) {
			instance = new DiZiYuanFenConfigData();
		}
		return instance;
	}
	
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];
			
			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');
			
			DiZiYuanFenData diZiData = new DiZiYuanFenData();
			
			diZiData.id = Convert.ToInt32(now2[0]);	
			diZiData.name = now2[1];		
			diZiData.type = Convert.ToInt32(now2[2]);
			diZiData.diziZuhe = now2[3];
			diZiData.shuxingJiacheng = now2[4];
			
			
			// Add throws on a repeated id.
			dataDic.Add(diZiData.id,diZiData);
			
		}
	}
}

//============================
public class DiZiYuanFenData {
	public int id;	
	public string name;
	public int type;
	public string diziZuhe;
	public string shuxingJiacheng;

	public DiZiYuanFenData() {
	}
}
