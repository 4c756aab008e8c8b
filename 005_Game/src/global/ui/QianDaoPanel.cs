/*
 * Fills the sign-in tab from the data passed to InitData and keeps that SignInInfo for the later
 * broadcast and sign calls. Sign sends QIYU_SIGNIN with HandleAward and the current sign-in day.
 */
using UnityEngine;
using PureMVC.Patterns;
using game.facade;

/// <summary>
/// 每日签到分页：签到天数、奖励、最近签到的人；点签到发 QIYU_SIGNIN（HandleAward）。
/// </summary>
public class QianDaoPanel : MonoBehaviour
{
	private SignInInfo info;

	public void InitData(game.util.Dictionary d)
	{
		// Sign and SignInfoBrocast both read this, so InitData must run before them.
		info = (SignInInfo)d["data"];
		UITools.SetUILabel(transform.FindChild("LabelDay"), info.signDay + "/" + info.needSignDay);
		for (int i = 0; i < info.SignInAwards.Count; i++)
		{
			// Slots are named slot0, slot1 and so on; a reward without a matching slot gives null
			// here and the next line throws.
			Transform slot = transform.FindChild("Grid/slot" + i);
			UITools.setSoltHelper(slot, slot.Find("name"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"), slot.Find("num"), info.SignInAwards[i].number, info.SignInAwards[i].id, slot.Find("hunpo"));
		}
		string names = string.Empty;
		foreach (SignInPlayerInfo p in info.info)
			names += p.name + "\n";
		UITools.SetUILabel(transform.FindChild("LabelPlayers"), names);
		Transform button = transform.FindChild("ButtonSign");
		// The sign button is hidden once today is already signed.
		button.gameObject.SetActive(!info.isSign);
		UIButtonMessage msg = button.GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Sign";
	}

	// 别人签到的广播：加到名单最前
	public void SignInfoBrocast(game.util.Dictionary d)
	{
		// The new name goes first and the whole list is redrawn, newest at the top.
		info.info.Insert(0, (SignInPlayerInfo)d["data"]);
		string names = string.Empty;
		foreach (SignInPlayerInfo p in info.info)
			names += p.name + "\n";
		UITools.SetUILabel(transform.FindChild("LabelPlayers"), names);
	}

	void Sign(GameObject go)
	{
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = QySignInType.HandleAward;
		// The current signDay is sent as the index.
		d["index"] = info.signDay;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_SIGNIN", d);
	}
}
