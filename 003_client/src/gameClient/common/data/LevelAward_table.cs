/*
 * Plain data holder for three public integers: lv, gold and vip.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

//lv, gold, vip

public class LevelAwardData 
{
	public int 		lv;
	public int 		gold;
	public int 		vip;
}
