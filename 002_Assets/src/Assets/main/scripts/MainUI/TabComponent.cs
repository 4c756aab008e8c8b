/*
 * Switches panels through a row of tab buttons. Each child button of this object is matched by
 * name to a sibling panel under the same parent, and only the panel named by currentUIName is kept
 * active. ChangeUI swaps the active panel, with level gates and a network data request for some
 * panel names.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;


//分页UI控制类
public class TabComponent : MonoBehaviour 
{
	//当前的UI名字
	public string currentUIName;
	
	//UI目录
	Dictionary<string, Transform> uiDic = new Dictionary<string, Transform>();
	
	//初始化
	void Start () 
	{
		//读取按钮数量
		int count = transform.childCount;
		
		//将UI都放到Dictionary里存储
		for(int i = 0; i < count; i++)
		{
			string UIName = transform.GetChild(i).name;
			// Buttons with no same-named sibling panel are left out of uiDic; two buttons with the
			// same name would make Add throw.
			Transform go =transform.parent.FindChild(UIName);
			if(go != null)
			{
				uiDic.Add(UIName,go);
				
				//设置按钮状态
				if(currentUIName.Equals(UIName))
				{
					// currentUIName must name a registered panel, because ChangeUI indexes uiDic
					// with it.
					uiDic[UIName].gameObject.SetActive(true);
					//选择按钮
					transform.FindChild(UIName).GetComponent<UICheckbox>().StartsChechedUI(true);
				}
				else
				{
					uiDic[UIName].gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// 改变UI显示状态
	/// </summary>
	private void ChangeUI(GameObject gameObj)
	{
		// Clicking the tab that is already current does nothing.
		if(!currentUIName.Equals(gameObj.name) && uiDic.ContainsKey(gameObj.name))
		{
			if (gameObj.name == "XiaoHuoBan")
			{
				// The panel is not switched here; only the current name changes, a data request
				// goes out and the loading indicator starts.
				currentUIName = gameObj.name;
				//获取小伙伴系统数据
				Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_XIAOHUOBANDATA");
				Loading.Instance.isLoading(true);
			}
			else if (gameObj.name == "DizhiJingmeiqianghuaUI" && !DiZiAboutControl.Instance.isOther)
			{
				// The level gate applies only when isOther is false; otherwise this name falls
				// through to the generic branch below.
				if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(305))
				{
					SystemInfoControl.Instance.ShowInfo("亲，您的等级大于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(305) + "级，才能进入经脉强化哦！");
					return;
				}
				//弟子经脉锻造
				uiDic[currentUIName].gameObject.SetActive(false);
				currentUIName = gameObj.name;
				uiDic[gameObj.name].gameObject.SetActive(true);
				uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
			}
			else if (gameObj.name == "DiZiXiuLianUI" && !DiZiAboutControl.Instance.isOther)
			{
				if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(311))
				{
					SystemInfoControl.Instance.ShowInfo("亲，您的等级大于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(311) + "级，才能进入弟子修炼哦！");
					return;
				}
				//弟子修炼
				uiDic[currentUIName].gameObject.SetActive(false);
				currentUIName = gameObj.name;
				uiDic[gameObj.name].gameObject.SetActive(true);
				uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				uiDic[currentUIName].gameObject.SetActive(false);
				currentUIName = gameObj.name;
				uiDic[gameObj.name].gameObject.SetActive(true);
				
				// Show is sent as a message, so a panel without such a method is still switched
				// without error.
				uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(!uiDic.ContainsKey(gameObj.name))
		{
			//若没有这个界面。显示当前界面
			transform.FindChild(currentUIName).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
