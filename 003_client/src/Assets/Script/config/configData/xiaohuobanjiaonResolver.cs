/*
 * Loads a tab-separated bonus table into one shared xiaohuobanjiachengConfigData instance. init
 * skips the two header lines and blank lines, turns each row's six columns into an
 * xiaohuobanjiachengData record and stores it by id. getxiaohuobanData returns the stored record
 * for an id.
 */
using System;
using System.Collections.Generic;
public class xiaohuobanjiachengConfigData
{
	private static xiaohuobanjiachengConfigData instance;
	public Dictionary<int, xiaohuobanjiachengData> dataDic;
	
	public xiaohuobanjiachengConfigData()
	{
		dataDic = new Dictionary<int, xiaohuobanjiachengData>();
	}

	public static xiaohuobanjiachengConfigData getSelf()
	{
		if(instance==null)
		{
			instance = new xiaohuobanjiachengConfigData();
		}
		return instance;
	}
	
	/// <summary>
	/// An id that init did not store throws KeyNotFoundException.
	/// </summary>
	public xiaohuobanjiachengData getxiaohuobanData(int id)
	{
		return dataDic[id];
	}

	public void init(String[] txts)
	{
		for(int i=2;i<txts.Length;i++)
		{
			String str = txts[i];
			/* 有空行**/
			if(str.Length == 0)
			{
				continue;
			}
			String[] lineDatas = str.Split('\t');
			xiaohuobanjiachengData temp =  new xiaohuobanjiachengData();
			temp.id = Convert.ToInt32(lineDatas[0]);
			temp.leixing = lineDatas[1];
			temp.pinZhi = Convert.ToInt32(lineDatas[2]);
			temp.jiachengleixing = lineDatas[3];
			// Convert.ToSingle parses with the current culture's decimal separator.
			temp.jiachengxishu = Convert.ToSingle(lineDatas[4]);
			temp.xiangduigailv = Convert.ToInt32(lineDatas[5]);
	
			// Add throws ArgumentException on a repeated id, so ids must be unique across the
			// table.
			dataDic.Add(temp.id,temp);
		}
	}
}
public class xiaohuobanjiachengData
{
	/* 类型 等级 **/
	public int id;
	/* 角色类型 **/
	public string leixing;
	/* 角色等级 **/
	public int pinZhi;
	/* 加成属性类型 **/
	public string jiachengleixing;
	/* 加成系数 **/
	public float jiachengxishu;
	/* 相对于兵团兵力加成比(万分比) **/
	public int xiangduigailv;
}
