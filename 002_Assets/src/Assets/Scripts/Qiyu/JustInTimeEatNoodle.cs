/*
 * Shows two meal-time slots, each with a status label, and one button whose texture switches
 * between a dark and a light icon; it also sends the eat request. InitData(data) stores a map from
 * time id (1 or 2) to a status code in _d. Frush applies one pushed status change. eatChicken
 * sends the first id whose status is 1. _d is the shared state, so InitData(data) must run before
 * eatChicken, which reads _d with no null check.
 */
using game.facade;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class JustInTimeEatNoodle : MonoBehaviour {
	/// <summary>
	/// Maps time id to a status code; GetStat gives text for codes 0 to 3.
	/// </summary>
	private Dictionary<int,int> _d;
	/// <summary>
	/// Writes fixed placeholder texts and does not touch _d.
	/// </summary>
	public void InitData()
	{
		transform.Find ("Label1").GetComponent<UILabel> ().text = "[00ff00]正午\n（18点-19点）\n已经上桌";
		transform.Find ("Label2").GetComponent<UILabel> ().text = "[000000]黄昏\n（18点-19点）\n没到时间";
	}
	

	public void InitData(game.util.Dictionary data){
		this._d = (Dictionary<int, int>)data ["data"];
		// Resets the icon to dark first, so it ends up light only if one of the two ids below has
		// status 1.
		transform.Find ("Button/nodle").GetComponent<UITexture> ().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiDark");
		if(data.ContainsKey("TiliUpValue")) {
			
			SystemInfoControl.Instance.ShowInfo("恭喜你的体力增加"+((int)data["TiliUpValue"]));
		}

		foreach (int s in this._d.Keys) {
			game.log.Log.log(s+"    "+_d[s]);
			game.log.Log.log("key:"+s+"     " +_d.ContainsKey(1)+"   "+_d.ContainsKey(2));
		}
		if (_d.ContainsKey(1)) {
			transform.Find("Label1").GetComponent<UILabel> ().text = GetStat(1,_d[1]);
			if (_d[1]==1) {
				transform.Find ("Button/nodle").GetComponent<UITexture> ().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
			}
		} else {
			transform.Find("Label1").GetComponent<UILabel> ().text = GetStat(1,0);
		}
		if (_d.ContainsKey(2)) {
			transform.Find("Label2").GetComponent<UILabel> ().text = GetStat(2,_d[2]);
			if (_d[2]==1) {
				transform.Find ("Button/nodle").GetComponent<UITexture> ().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
			}
		} else {
			transform.Find("Label2").GetComponent<UILabel> ().text = GetStat(2,0);
		}

		//检查角标
		QiYuControl.Instance.CheckJiaoBiao ("qy_food", transform.parent.Find ("DraggablePanel/UIGrid/MeishiUI"));

	}
	/// <summary>
	/// The index picks the prefix and the configured time text; any index other than 1 or 2 leaves
	/// the prefix empty. The status picks the colour tag and the suffix, e.g. GetStat(2, 2) gives
	/// "[dd4834]" plus the dusk prefix plus the eaten text. A status outside 0 to 3 returns an
	/// empty string.
	/// </summary>
	private string  GetStat(int index,int d) {
		string str=string.Empty;
		string st = string.Empty;
		if(index == 1)
		{
			st = "正午\n"+MeiShiConfigData.getSelf().getTheData(index).time+"\n";
		}
		if(index == 2)
		{
			st = "黄昏\n"+MeiShiConfigData.getSelf().getTheData(index).time+"\n";
		}
		switch (d) {
		case 0:
			str="[3a3a3a]"+st+"没到时间[-]";break;
		case 1:str="[00912c]"+st+"已经上桌[-]";break;
		case 2:
			str="[dd4834]"+st+"已经吃了[-]";break;
		case 3:
			str="[3a3a3a]"+st+"时间过了[-]";break;
		default:break;
		}
		return str;
		
	}
	public void Frush(EatNodleData data)
	{
		Debug.LogError("收到更新数据ID"+data.TimeID+"status"+data.status);
		// Only ids already in _d are updated; an unseen id is not added, so eatChicken never picks
		// it up.
		if (_d!=null&&_d.ContainsKey (data.TimeID)) {
			_d [data.TimeID] = data.status;
		}
		UILabel label = transform.Find ("Label" + data.TimeID).GetComponent<UILabel> ();
		if (label!= null) {
			label.text=GetStat(data.TimeID,data.status);
		}
		// The icon follows only this update's status, so setting id 1 to 2 darkens it even while
		// id 2 is still 1.
		if (data.status==1) {
			transform.Find ("Button/nodle").GetComponent<UITexture> ().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
		} else {
			transform.Find ("Button/nodle").GetComponent<UITexture> ().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiDark");
		}
	}
	public void eatChicken(GameObject gameObj)
	{
		int index = -1;
		game.log.Log.log(""+_d);
		game.log.Log.log(""+_d.Count);
		// Takes the first key with status 1 in the dictionary's enumeration order; if there is
		// none, nothing is sent.
		foreach (int count in _d.Keys) {
			game.log.Log.log(count);
			game.log.Log.log(_d.ContainsKey(count));
			if (_d[count]==1) {
                index = count;
				break;
			}
		}
		if (index==-1) {
			return;
		}
		game.util.Dictionary data =new game.util.Dictionary();
		data ["type"] =QyEatNoodleType.D_81_QiYu_EatNooddle_Add;
		data ["index"] = index;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_EATNOODLE", data);
	}
}
