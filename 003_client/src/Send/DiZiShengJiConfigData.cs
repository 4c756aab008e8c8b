/*
 * Keeps one lazily created instance mapping level to four integers. init skips the first two lines
 * and blank ones and stores columns 1 to 4 under keys 4 down to 1: a row of 10, 500, 400, 300, 200
 * gives data[4]=500 and data[1]=200. A repeated level makes Add throw.
 */
using System;
using System.Collections.Generic;

using game.util;

public class DiZiShengJiConfigData {
	public Dictionary<int, DiZiShengJiData> dataDic;
	
	private static DiZiShengJiConfigData instance = null;
	
	public DiZiShengJiConfigData() {
		this.dataDic = new Dictionary<int, DiZiShengJiData>();
	}
	
	public static DiZiShengJiConfigData getSelf() {
		if (instance == null) {
			instance = new DiZiShengJiConfigData();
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
			
			DiZiShengJiData diZiData = new DiZiShengJiData();
			
			diZiData.lv = Convert.ToInt16( now2[0] );
			diZiData.data = new Dictionary<int, int>();
			diZiData.data.Add(4,Convert.ToInt32(now2[1]));
			diZiData.data.Add(3,Convert.ToInt32(now2[2]));
			diZiData.data.Add(2,Convert.ToInt32(now2[3]));
			diZiData.data.Add(1,Convert.ToInt32(now2[4]));
			
			
			dataDic.Add(diZiData.lv,diZiData);
						
		}
	}
}

//============================
public class DiZiShengJiData {
	public int lv;
	public Dictionary<int,int> data;
	
	public DiZiShengJiData() {
	}
}
