/*
 * Drives a level-award list panel whose rows are keyed by level from LevelAwardConfigData, with
 * each row's state kept in _d. InitData(d) must run first: it stores the server's level-to-state
 * map and builds one row per configured level. LVUPBroacast and GetAwardCallBack later patch _d
 * and restyle single rows, finding each row by its level as the child name. A row's button routes
 * clicks through UIButtonMessage to GetAward, which sends a claim notification or shows an info
 * message. InitData() builds an alternate list coloured only by comparing each level to the hero's
 * campLv.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model;

public class UpLvlAward: MonoBehaviour
{

	private GameObject gameObjectForGuide32;

	/// <summary>
	/// Only the first instance to wake is kept; Awake never replaces an existing one.
	/// </summary>
	public static UpLvlAward instace = null;
	/// <summary>
	/// Per-level state: 0 shows button sprite qiyu08 with claiming off, 1 shows qiyu31 with
	/// claiming on, 2 greys the row and hides its button.
	/// </summary>
	private Dictionary<int,int> _d;

	void Awake()
	{
		if(instace==null)
		{
			instace = this;
		}
	}

	/// <summary>
	/// Expects data["data"] as int[] {level, state}; for example {20, 1} stores _d[20] = 1 and
	/// turns row "20" into a claimable button. Relies on _d and the rows already built by
	/// InitData(d).
	/// </summary>
	public void LVUPBroacast(game.util.Dictionary data)
	{
		if(instace != null && instace.gameObject != null && instace.gameObject.active == true)
		{
			int[] vs = (int[])data["data"];
			if(vs != null && vs.Length == 2)
			{
				_d[vs[0]] = vs[1];
				// Only the 1 state is redrawn here; other values update _d and leave the row as it
				// is.
				if(vs[1]==1)
				{
					Transform trans = transform.FindChild("DragPanel/UIGrid/" + vs[0]);
					trans.Find("GameObjectColor").gameObject.SetActive(true);
					trans.Find("GameObjectGray").gameObject.SetActive(false);
					game.util.Dictionary d2 = new game.util.Dictionary();
					d2["lv"] = vs[0];
					d2["CanGetWard"] = true;
					UIButtonMessage msg1 = transform.FindChild("DragPanel/UIGrid/" + vs[0] + "/Button").gameObject.GetComponent<UIButtonMessage>();
					msg1.target = gameObject;
					// UIButtonMessage calls the method by this name on target, so the private
					// GetAward is still reached.
					msg1.functionName = "GetAward";
					msg1.data = d2;
					transform.FindChild("DragPanel/UIGrid/" + vs[0] + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";
					transform.FindChild("DragPanel/UIGrid/" + vs[0] + "/Button").gameObject.SetActive(true);
				}
			}
		}
	}

	public void InitData()
	{
		GameObject gameObject9 = (GameObject)Resources.Load("UI/element/QiYuPanel2");
		Transform uiGrid5 = transform.FindChild("DragPanel/UIGrid");
		// The loop ends because NGUITools.Destroy unparents the child at once; a deferred Destroy
		// alone would leave childCount unchanged this frame.
		while (uiGrid5.childCount > 0)
		{
			Transform child = uiGrid5.GetChild(0);
			NGUITools.Destroy(child.gameObject);
		}
		Dictionary<int,LevelAwardData> list = LevelAwardConfigData.getSelf().data;
		foreach (int k in list.Keys)
		{
			Transform transform = (Instantiate(gameObject9) as GameObject).transform;
			transform.parent = uiGrid5;
			// The level is the child name, which is what the "DragPanel/UIGrid/" + level lookups
			// elsewhere depend on.
			transform.name = k.ToString();
			transform.localPosition = new Vector3(0f, 0f, 0f);
			transform.localScale = Vector3.one;
			// For example, with campLv 15, level 10 shows coloured and level 20 grey.
			transform.Find("GameObjectColor").gameObject.SetActive(k <= KindUtil.GetHeroInfo().campLv);
			transform.Find("GameObjectGray").gameObject.SetActive(k > KindUtil.GetHeroInfo().campLv);
		}
		uiGrid5.GetComponent<UIGrid>().Reposition();
		// Reposition lays out now; repositionNow asks the grid to lay out again on its next
		// update.
		uiGrid5.GetComponent<UIGrid>().repositionNow = true;
	}
	public void InitData(game.util.Dictionary d)
	{
		Loading.Instance.isLoading(true);
		
		// Each configured level is read from _d below, so a level missing from this map throws
		// KeyNotFoundException.
		_d = (Dictionary< int,int >)d["data"];
		game.log.Log.log(new object[]{("_d:" + _d.Count)});
		
		GameObject gameObject9 = (GameObject)Resources.Load("UI/element/QiYuPanel1");
		Transform uiGrid5 = transform.FindChild("DragPanel/UIGrid");
		while (uiGrid5.childCount > 0)
		{
			Transform child = uiGrid5.GetChild(0);
			NGUITools.Destroy(child.gameObject);
		}
		Dictionary<int,LevelAwardData> list = LevelAwardConfigData.getSelf().data;
		// Lets only the first claimable row become the guide target.
		bool flag = true;
		foreach (KeyValuePair<int,LevelAwardData> keyValuePair in list)
		{
			Transform transform = (Instantiate(gameObject9) as GameObject).transform;
			transform.parent = uiGrid5;
			transform.name = keyValuePair.Key.ToString();
			transform.localPosition = new Vector3(0f, 0f, 0f);
			transform.localScale = Vector3.one;
			// For example, with _d = {10:2, 20:1, 30:0}, row 10 is grey with no button, row 20 is
			// claimable and row 30 shows a button whose click reports the info message instead.
			transform.Find("GameObjectColor").gameObject.SetActive(_d[keyValuePair.Key] != 2);
			transform.Find("GameObjectGray").gameObject.SetActive(_d[keyValuePair.Key] == 2);
			transform.Find("Label1").GetComponent<UILabel>().text = keyValuePair.Key.ToString();
			transform.Find("Label2").GetComponent<UILabel>().text = keyValuePair.Value.gold.ToString();
			if (keyValuePair.Value.vip > 0)
			{
				transform.Find("Label3").GetComponent<UILabel>().text = "VIP " + list[keyValuePair.Key].vip.ToString();
			}
			else
			{
				transform.Find("Label3").GetComponent<UILabel>().text = string.Empty;
			}
			if (_d[keyValuePair.Key] == 0)
			{
				game.util.Dictionary d2 = new game.util.Dictionary();
				d2["lv"] = keyValuePair.Key;
				d2["CanGetWard"] = false;
				UIButtonMessage msg1 = transform.Find("Button").gameObject.GetComponent<UIButtonMessage>();
				msg1.target = gameObject;
				msg1.functionName = "GetAward";
				msg1.data = d2;
				transform.Find("Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu08";
				transform.Find("Button").gameObject.SetActive(true);
			}
			if (_d[keyValuePair.Key] == 1)
			{
				game.util.Dictionary d2 = new game.util.Dictionary();
				d2["lv"] = keyValuePair.Key;
				d2["CanGetWard"] = true;
				UIButtonMessage msg1 = transform.Find("Button").gameObject.GetComponent<UIButtonMessage>();
				msg1.target = gameObject;
				msg1.functionName = "GetAward";
				msg1.data = d2;
				transform.Find("Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";
				transform.Find("Button").gameObject.SetActive(true);
				// Guide step 32 is attached only when that step is current and some level is in
				// state 1.
				if (GuideManager.NowIndex == 32 && flag)
				{
					flag = false;
					gameObjectForGuide32 = transform.Find("Button").gameObject;
				}
			}
			if (_d[keyValuePair.Key] == 2)
			{
				transform.Find("Button").gameObject.SetActive(false);
			}
		}
		game.log.Log.log(new object[]{"init over"});
		uiGrid5.GetComponent<UIGrid>().Reposition();
		uiGrid5.GetComponent<UIGrid>().repositionNow = true;
		Loading.Instance.isLoading(false);

		if (gameObjectForGuide32 != null)
		{
			// Shown after the grid is laid out, so it points at the button's repositioned place.
			GuideManager.Instance.showGuide(32, gameObjectForGuide32, new Vector2(150, -150), Vector3.zero, false);
		}
	}
	
	private void GetAward(game.util.Dictionary data)
	{
		// Only the state-1 buttons carry true; state-0 buttons fall through to the info message.
		if((bool)data["CanGetWard"]==true)
		{
			game.util.Dictionary d = new game.util.Dictionary();
			d["type"]=QyLevelUpType.GetAward;
			d["lv"]=data["lv"];
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("QIYU_LEVELUP",d);

			// Claiming the level that equals FirstViPAward also opens the VIP level-up popup,
			// right after the notification is sent.
			if((Convert.ToInt32(data["lv"])==LevelAwardConfigData.getSelf().FirstViPAward))
			{
				TanChuKuangControl.Instance.Show(TanChuKuangType.VipLevelUp, null);
			}
		}
		else
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.TianJiaoBuZong));
		}
	}
	
	public void GetAwardCallBack(game.util.Dictionary d)
	{
		game.log.Log.log(new object[] { "Click"});
		// Holds only the levels whose state changed; each is merged into _d and its row restyled
		// by the same three-state rules as InitData(d).
		Dictionary< int,int > dic = (Dictionary< int,int >)d["data"];

		int i = -1;

		foreach (int key in dic.Keys)
		{
			_d[key] = dic[key];

			i = key;
			transform.FindChild("DragPanel/UIGrid/" + i).Find("GameObjectColor").gameObject.SetActive(_d[i] != 2);
			transform.FindChild("DragPanel/UIGrid/" + i).Find("GameObjectGray").gameObject.SetActive(_d[i] == 2);

			if (_d[i] == 0)
			{
				game.util.Dictionary d2 = new game.util.Dictionary();
				d2["lv"] = i;
				d2["CanGetWard"] = false;
				UIButtonMessage msg1 = transform.FindChild("DragPanel/UIGrid/" + i + "/Button").gameObject.GetComponent<UIButtonMessage>();
				msg1.target = gameObject;
				msg1.functionName = "GetAward";
				msg1.data = d2;
				transform.FindChild("DragPanel/UIGrid/" + i + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu08";
				transform.FindChild("DragPanel/UIGrid/" + i +  "/Button").gameObject.SetActive(true);
			}
			if (_d[i] == 1)
			{
				game.util.Dictionary d2 = new game.util.Dictionary();
				d2["lv"] = i;
				d2["CanGetWard"] = true;
				UIButtonMessage msg1 = transform.FindChild("DragPanel/UIGrid/" + i + "/Button").gameObject.GetComponent<UIButtonMessage>();
				msg1.target = gameObject;
				msg1.functionName = "GetAward";
				msg1.data = d2;
				transform.FindChild("DragPanel/UIGrid/" + i + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";

				transform.FindChild("DragPanel/UIGrid/" + i + "/Button").gameObject.SetActive(true);
			}
			if (_d[i] == 2)
			{
				transform.FindChild("DragPanel/UIGrid/" + i + "/Button").gameObject.SetActive(false);
			}
		}

		// Refreshes the indicator on the UpgradeAwardUI entry, found under this panel's parent,
		// after the states change.
		QiYuControl.Instance.CheckJiaoBiao("qy_upLevel",base.transform.parent.Find("DraggablePanel/UIGrid/UpgradeAwardUI"));
	}
}
