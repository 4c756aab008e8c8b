/*
 * Plain holder; HeroPlayerInfoVO readers fill its ints and shuXingDic.
 */
using System.Collections.Generic;

public class DiZiXiuLian
{
	public DiZiXiuLian ()
	{
	}
	public int xinQing;
	public int chengGongLv;
	public Dictionary<int,string> shuXingDic=new Dictionary<int, string>();
}
