/*
 * Fills a hero's bond panel: it shows the hero's description, then up to six bond entries drawn
 * from four bond categories. ChangeRole stores the hero, joins the DIZI, ZHUANGBEI, JINENG and
 * ZHENFA bond lists in that order, and writes each entry into a fixed pair of labels. Each entry's
 * text is built from its ';'-separated id list and its "key:value" attribute bonus. Show asks
 * DiZiAboutControl to switch its tab to this panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using game.model.vo.yuanfen;
using game.model.vo.HeroPlayer;

public class DiZiYuanFen:MonoBehaviour
{
	public void InitAndData(game.util.Dictionary data)
	{
		
	}

	private bool isCreate = false;//是否已加载过ui
	private HeroPlayerInfoVO hero;
	/// <summary>
	/// Slot i of the loop writes to yfdesc[i] and to "LabelDescription"+(i+1), so at most six bonds
	/// are displayed and any further entries are ignored.
	/// </summary>
	private string[] yfdesc = new string[]{"Label5","Label6","Label7","Label8","Label9","Label10"};
	//更换武将
	public void ChangeRole(HeroPlayerInfoVO heroPlayerInfoVO)
	{
		// Must be set before the loop, because the DIZI branch compares each partner id with
		// hero.showId.
		hero = heroPlayerInfoVO;
		transform.Find("Label3").GetComponent<UILabel>().text = "" + DiZiCofigData.getSelf().dataDic[heroPlayerInfoVO.showId].des;

		KeyValuePair<int,YuanFenInfoVO>[] list = new KeyValuePair<int, YuanFenInfoVO>[0];
		List<KeyValuePair<int,YuanFenInfoVO>> templist = new List<KeyValuePair<int, YuanFenInfoVO>>();
		// The order of these four AddRange calls fixes the slot order: disciple bonds first, then
		// equipment, skill and formation bonds.
		templist.AddRange(heroPlayerInfoVO.yuanfen[YuanFenType.DIZI].ToArray ());
		DebugForGame.Log(list.Count()+"    "+heroPlayerInfoVO.yuanfen[YuanFenType.DIZI].Count);
		templist.AddRange(heroPlayerInfoVO.yuanfen[YuanFenType.ZHUANGBEI].ToArray ());
		DebugForGame.Log(list.Count()+"    "+heroPlayerInfoVO.yuanfen[YuanFenType.ZHUANGBEI].Count);
		templist.AddRange(heroPlayerInfoVO.yuanfen[YuanFenType.JINENG].ToArray ());
		DebugForGame.Log(list.Count()+"    "+heroPlayerInfoVO.yuanfen[YuanFenType.JINENG].Count);
		templist.AddRange(heroPlayerInfoVO.yuanfen[YuanFenType.ZHENFA].ToArray ());
		DebugForGame.Log(list.Count()+"    "+heroPlayerInfoVO.yuanfen[YuanFenType.ZHENFA].Count);
		list = templist.ToArray ();
		DebugForGame.Log(list.Length);
		// Slots with no matching entry get both labels cleared, so a hero with fewer bonds leaves
		// no text from the previous hero.
		for(int i=0;i<6;i++)
		{
			if(list.Length<i+1)
			{
				transform.Find(yfdesc[i]).GetComponent<UILabel>().text = string.Empty;
				transform.Find("LabelDescription"+(i+1)).GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
				YuanFenInfoVO yf = list[i].Value;
				// shuxingJiacheng is split on ':' into a lookup key and an amount; for "K:0.05"
				// with isPer true, the final label shows "+5%".
				ShuXingJianSuoData shuxingData = ShuXingJianSuoConfigData.getSelf().data [yf.yfData.shuxingJiacheng.Split(':')[0]];
				string attValue = yf.yfData.shuxingJiacheng.Split(':')[1];
				DebugForGame.Log("yf.yfData.shuxingJiacheng:"+yf.yfData.shuxingJiacheng +"    attValue:"+attValue);
				// The bracketed hex prefix is a colour tag that is added only when the bond is
				// active (isJiHuo).
				transform.Find("LabelDescription"+(i+1)).GetComponent<UILabel>().text = (yf.isJiHuo?"[238e23]":string.Empty) + yf.yfData.name;
				string diziNames = string.Empty;
				if(yf.yfData.type==YuanFenType.DIZI)
				{
					
					string tipText = "与 ";	
					// The ';'-separated ids name the partners, and the hero's own id is skipped.
					// For "101;102;103" on hero 102, the text becomes "与 <101 name> <103 name>
					// 齐上阵".
					string[] ss = yf.yfData.diziZuhe.Split(new char[]{';'});
					for(int m=0;m<ss.Length;m++)
					{
						if(hero.showId==Convert.ToInt32(ss[m]))
							continue;
						tipText =  tipText + DiZiCofigData.getSelf().dataDic[Convert.ToInt32(ss[m])].name;
						if(m<ss.Length-1)
						{
							tipText = tipText +" ";
						}
					}		
					tipText = tipText + " 齐上阵";
					diziNames = tipText;
				}
				else if(yf.yfData.type==YuanFenType.ZHUANGBEI)
				{
					diziNames = "穿戴 ";
					string[] ss = yf.yfData.diziZuhe.Split(new char[]{';'});
					for(int j=0;j<ss.Length;j++)
					{
						// Skips empty pieces, such as the one a trailing ';' produces, before
						// Convert.ToInt32 is called.
						if(ss[j]==string.Empty)continue;
						DebugForGame.Log("dz[j]  "+ss[j]);
						DebugForGame.Log("yf.yfData.type  "+yf.yfData.type);
						diziNames += EquipConfigData.getSelf().getEquipData(Convert.ToInt32(ss[j])).name;
						if(j<ss.Length-1)
						{
							 diziNames += " ";
						}
					}
				}
				else if(yf.yfData.type==YuanFenType.JINENG)
				{
					diziNames = "装备 ";
					string[] ss = yf.yfData.diziZuhe.Split(new char[]{';'});
					for(int j=0;j<ss.Length;j++)
					{
						diziNames += JiNengConfigData.getSelf().dataDic[Convert.ToInt32(ss[j])].name;
						if(j<ss.Length-1)
						{
							diziNames += " ";
						}
					}
				}
				else if(yf.yfData.type==YuanFenType.ZHENFA)
				{
					diziNames = "上阵 ";
					string[] ss = yf.yfData.diziZuhe.Split(new char[]{';'});
					for(int j=0;j<ss.Length;j++)
					{
						diziNames += ZhenFaConfigData.getSelf().dataDic[Convert.ToInt32(ss[j])].name;
						if(j<ss.Length-1)
						{
							diziNames += " ";
						}
					}
				}

				// Builds "name:conditions。attribute +value". Inactive bonds get a second colour
				// tag before the attribute part, and "[-]" closes the last opened colour.
				transform.Find(yfdesc[i]).GetComponent<UILabel>().text = (yf.isJiHuo?"[238e23]":string.Empty) + yf.yfData.name+":"+diziNames+"。"+(yf.isJiHuo?string.Empty:"[bd371e]")+shuxingData.show+" +"+(shuxingData.isPer?Convert.ToSingle(attValue)*100 + "%":attValue)+"[-]";

			}
		}
	}

	public void Show()
	{
		DebugForGame.Log("显示弟子缘分~~~~~~~~~~~~~~~~~");
		// DiZiAboutControl must already hold an Instance when this runs.
		DiZiAboutControl.Instance.Tab(gameObject);
	}
}
