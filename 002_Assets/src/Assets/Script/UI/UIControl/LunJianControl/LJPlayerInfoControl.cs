/*
 * Fills a versus-arena player card from one of two data shapes: another player's PlayerInfo, or
 * the local hero's LunJianInfoVO together with the hero record held in the HERO_PLAYER_INFO proxy.
 * UpdateData2 does all the filling: the seven disciple slots, match counts, win rate, experience
 * bar and formation slot, and it wires button clicks back to this object. The PlayerInfo card
 * shows the challenge controls; the local card shows the formation and training buttons instead.
 * The data and challenge count stored by UpdateData2 are read later by the click and checkbox
 * handlers.
 */
using UnityEngine;
using com.game.common.game.model.vo.lunjian;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using System;
using PureMVC.Patterns;
using game.facade.net;
using game.facade.data;
using com.game.common.game.model.vo;
using game.util;
using game.model.proxy.roles;

public class LJPlayerInfoControl : GUIControl
{
	/// <summary>
	/// Set only by the PlayerInfo branch of UpdateData2; onClickInfo and the challenge path in
	/// OnActivate read it.
	/// </summary>
	private PlayerInfo playerInfo;
	/// <summary>
	/// Points at whichever card last ran InitData, so a newer card replaces an older one.
	/// </summary>
	private static LJPlayerInfoControl player;
	public LJPlayerInfoControl ()
	{
	}

	/// <summary>
	/// False until OnActivate has run once, so the first checkbox event only arms it and starts no
	/// challenge.
	/// </summary>
	private bool isSend;
	/// <summary>
	/// Challenges left; zero makes OnActivate show a popup instead of sending a challenge.
	/// </summary>
	private int leftTiaoZhanCount;
	public static LJPlayerInfoControl Instance {
		get { 
			return player;
		}
	}

	protected override void InitData ()
	{
		player = this;
	}
	
	public override void UpdateData (object[] v)
	{
		// Only the first element is used, and the challenge count is fixed at 5 on this path.
		UpdateData2 (v [0], 5);
	}
	
	/// <summary>
	/// Cuts f down to two decimals instead of rounding, e.g. 2/3 ≈ 0.6667 gives 66.67 → 66 → 0.66,
	/// so the label reads 66 rather than 67.
	/// </summary>
	private float Round (float f)
	{
		
		float ff = f - (int)f;
		ff *= 100f;
		int jg = (int)ff;
		return (int)f + jg / 100f;
	}
 
	public void UpdateData2 (object v, int _leftTiaoZhanCount)
	{
		leftTiaoZhanCount = _leftTiaoZhanCount;
		if (v is PlayerInfo) {
			playerInfo = (PlayerInfo)v;
			// Slots are numbered 1 to 7 and match child objects named "1" to "7"; a slot with no
			// entry in locDic is hidden.
			for (int i = 1; i <= 7; i++) {
				if (playerInfo.locDic.ContainsKey (i)) {
					DiZiData diziData = DiZiCofigData.getSelf ().dataDic [(int)playerInfo.locDic [i]];
					UpdateItem (diziData, i);
				} else {
					DelItem (i);
				}
			}
			
			// A card for another player hides the local-only formation and training group and
			// resets the challenge checkbox.
			transform.FindChild ("buzheng").gameObject.SetActive (false);
			transform.FindChild ("tiaozhan/Checkbox").GetComponent<UICheckbox> ().isChecked = false;
			// Routes the checkbox's activation events to this object, where OnActivate handles
			// them.
			transform.FindChild ("tiaozhan/Checkbox").GetComponent<UICheckbox> ().eventReceiver = gameObject;
			UITools.SetUILabel (transform.FindChild ("Info/Label2"), playerInfo.shenjia + "");
			
			UITools.SetUILabel (transform.FindChild ("Info/Label4"), playerInfo.totalMatch + "场");
			UITools.SetUILabel (transform.FindChild ("Info/Label6"), playerInfo.winMatch + "场");
			UITools.SetUILabel (transform.FindChild ("Info/Label8"), (playerInfo.totalMatch - playerInfo.winMatch) + "场");
			// A player with no matches shows 0 rather than dividing by zero.
			UITools.SetUILabel (transform.FindChild ("Info/Label10"), (playerInfo.totalMatch == 0 ? 0 : ((100) * Round (Convert.ToSingle (playerInfo.winMatch) / Convert.ToSingle (playerInfo.totalMatch))))
						+ "%");
			UITools.SetUILabel (transform.FindChild ("Info/Label15"), playerInfo.exp.ToString ());
			
			UITools.SetUILabel (transform.FindChild ("Info/LabelName"), playerInfo.playerName);

			expShow (playerInfo.level, playerInfo.expScale);
			
			if (playerInfo.zhenFaId != -1) {
				transform.FindChild ("slot/Label").gameObject.SetActive (true);
				transform.FindChild ("slot/Sprite (MPXX0039)").gameObject.SetActive (true);
				transform.FindChild ("slot/Texture").gameObject.SetActive (true);
				transform.FindChild ("slot/Sprite (lunjianxiulian09)").gameObject.SetActive (true);
				// Here the config table is keyed directly by zhenFaId, unlike the local branch,
				// which goes through the formation's orderId.
				ZhenFaData za = ZhenFaConfigData.getSelf ().dataDic [playerInfo.zhenFaId];
				UITools.SetUILabel (transform.FindChild ("slot/Label"), playerInfo.zhenFaLvl.ToString ());
				UITools.SetUISprite (transform.FindChild ("slot/Sprite (MPXX0039)"), za.pinZhi);
				UITools.SetUITexture (transform.FindChild ("slot/Texture"), "Icons/icon/" + za.icon);
			} else {
				transform.FindChild ("slot/Label").gameObject.SetActive (false);
				transform.FindChild ("slot/Sprite (MPXX0039)").gameObject.SetActive (false);
				transform.FindChild ("slot/Texture").gameObject.SetActive (false);
				transform.FindChild ("slot/Sprite (lunjianxiulian09)").gameObject.SetActive (false);
			}
			// The attached message calls onClickInfo by name when the button is clicked.
			UIButtonMessage buttonMsg = transform.FindChild ("tiaozhan/Button").gameObject.AddComponent<UIButtonMessage> ();
			buttonMsg.target = gameObject;
			buttonMsg.trigger = UIButtonMessage.Trigger.OnClick;
			buttonMsg.functionName = "onClickInfo";
		} else if (v is LunJianInfoVO) {
			LunJianInfoVO lunJianInfo = (LunJianInfoVO)v;
			// The local card takes disciples, formation and name from the hero's school record in
			// the proxy; only match stats and experience come from lunJianInfo.
			HeroPlayerInfoProxy heroPlayerInfoProxy = (HeroPlayerInfoProxy)DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO);
			SchoolInfoVO heroPlayer = (SchoolInfoVO)heroPlayerInfoProxy.Data;
			for (int i = 1; i <= 7; i++) {
				if (heroPlayer.locDic.ContainsKey (i)) {
					DiZiData diziData = DiZiCofigData.getSelf ().dataDic [(int)heroPlayer.locDic [i]];
					UpdateItem (diziData, i);
				} else {
					DelItem (i);
				}
			}
			UITools.SetUILabel (transform.FindChild ("Info/Label2"), heroPlayer.nowChuZhanShenJia + "");
			// The challenge group is hidden because the local player does not challenge their own
			// card.
			transform.FindChild ("tiaozhan").gameObject.SetActive (false);
			UITools.SetUILabel (transform.FindChild ("Info/Label4"), lunJianInfo.totalMatch + "场");
			UITools.SetUILabel (transform.FindChild ("Info/Label6"), lunJianInfo.winMatch + "场");
			UITools.SetUILabel (transform.FindChild ("Info/Label8"), (lunJianInfo.totalMatch - lunJianInfo.winMatch) + "场");
			float winRate = 0f;
			if (lunJianInfo.totalMatch != 0) {
				winRate = Round (Convert.ToSingle (lunJianInfo.winMatch) / Convert.ToSingle (lunJianInfo.totalMatch));
			}
			UITools.SetUILabel (transform.FindChild ("Info/Label10"), (100f * winRate) + "%");
			UITools.SetUILabel (transform.FindChild ("Info/Label15"), lunJianInfo.exp.ToString ());
			
			expShow (lunJianInfo.level, lunJianInfo.expScale);
			
			UIButtonMessage buttonMsg = transform.FindChild ("buzheng/ButtonBuzheng").gameObject.AddComponent<UIButtonMessage> ();
			buttonMsg.target = gameObject;
			buttonMsg.trigger = UIButtonMessage.Trigger.OnClick;
			buttonMsg.functionName = "onClickZhenFa";
			
			
			UIButtonMessage buttonMsg2 = transform.FindChild ("buzheng/Button").gameObject.AddComponent<UIButtonMessage> ();
			buttonMsg2.target = gameObject;
			buttonMsg2.trigger = UIButtonMessage.Trigger.OnClick;
			buttonMsg2.functionName = "OnClickXiuLian";

			if (heroPlayer.nowZhenFaId != -1) {
				transform.FindChild ("slot/Label").gameObject.SetActive (true);
				transform.FindChild ("slot/Sprite (MPXX0039)").gameObject.SetActive (true);
				transform.FindChild ("slot/Texture").gameObject.SetActive (true);
				transform.FindChild ("slot/Sprite (lunjianxiulian09)").gameObject.SetActive (true);
				ZhenFaInfoVO myZhenFaInfo = new ZhenFaInfoVO ();
				// Looks for the active formation by id; if several match, the last one wins.
				foreach (ZhenFaInfoVO zhenFaInfo in heroPlayer.zhenFaList.Values) {
					if (zhenFaInfo.zhenFaId == heroPlayer.nowZhenFaId) {
						myZhenFaInfo = zhenFaInfo;
					}
				}
				ZhenFaData za = ZhenFaConfigData.getSelf ().dataDic [myZhenFaInfo.orderId];
				UITools.SetUILabel (transform.FindChild ("slot/Label"), myZhenFaInfo.zhenFaLv + "");
				UITools.SetUISprite (transform.FindChild ("slot/Sprite (MPXX0039)"), za.pinZhi);
				UITools.SetUITexture (transform.FindChild ("slot/Texture"), "Icons/icon/" + za.icon);
			} else {
				transform.FindChild ("slot/Label").gameObject.SetActive (false);
				transform.FindChild ("slot/Sprite (MPXX0039)").gameObject.SetActive (false);
				transform.FindChild ("slot/Texture").gameObject.SetActive (false);
				transform.FindChild ("slot/Sprite (lunjianxiulian09)").gameObject.SetActive (false);
			}
			
			UITools.SetUILabel (transform.FindChild ("Info/LabelName"), heroPlayer.campName);
		}
	}
	
	//点击查看详情
	public void onClickInfo ()
	{
		// Runs only from the button wired in the PlayerInfo branch, so playerInfo is set here.
		Destroy (gameObject);
		NetFacade.GetInstance ().SendNotification (
			"VIEW_XIANGQING_C",
			playerInfo.playerId);
	}
	
	public void onClickZhenFa ()
	{
		PublicBGCtroler.instance.HideTheTextureBG ();
		
		// The parent is taken before Destroy so it can still be hidden afterwards.
		GameObject rootUI = transform.parent.gameObject;
		Destroy (gameObject);  
		rootUI.SetActive (false);
		GameObject LunJianUI = GUIManage.Instance.RequestFirstUI2 ("Manoeuver");
		
		GUILevel gl = LunJianUI.GetComponent<GUILevel> ();
		// The Manoeuver UI opened here is given display level Three.
		gl.level = GUILevel.SelectGUILevel.Three;
		
	}
	
	private void expShow (int level, float expScale)
	{
		// Below level 3 the bar spans levels 1 to 3 with half the bar per level: level 1 at 40%
		// gives 0.2, level 2 at 40% gives 0.7.
		if (level < 3) {
			//新手等级
			UITools.SetUILabel (transform.FindChild ("Info/Label11"), "1");
			UITools.SetUILabel (transform.FindChild ("Info/Label12"), "2");
			UITools.SetUILabel (transform.FindChild ("Info/Label13"), "3");
			if (level < 2)
				transform.FindChild ("Info/Progress Bar").GetComponent<UISlider> ().sliderValue = 0.5f * expScale;
			else
				transform.FindChild ("Info/Progress Bar").GetComponent<UISlider> ().sliderValue = 0.5f + 0.5f * expScale;
		} else {
			// From level 3 on, the current level sits in the middle label, so the bar starts at
			// 0.5 and fills the second half.
			UITools.SetUILabel (transform.FindChild ("Info/Label11"), (level - 1) + "");
			UITools.SetUILabel (transform.FindChild ("Info/Label12"), level.ToString ());
			UITools.SetUILabel (transform.FindChild ("Info/Label13"), (level + 1) + "");
			
			transform.FindChild ("Info/Progress Bar").GetComponent<UISlider> ().sliderValue = 0.5f + 0.5f * expScale;
		}
	}
	
	private void UpdateItem (DiZiData diziData, int loc)
	{
		// Slot children are looked up by the slot number as a name; a missing slot is skipped
		// silently.
		Transform diZiItem = transform.FindChild (loc + "");
		if (diZiItem != null) {
			
			SetUISprite (diZiItem.FindChild ("Sprite (MPXX0039)"), diziData.quality);
			
			// Qualities above 4 show an extra badge; 5 and 6 choose its sprite, and any higher
			// quality keeps whatever sprite the badge already had.
			if (diziData.quality > 4) {
				diZiItem.Find ("biaozhi").gameObject.SetActive (true);
				if (diziData.quality == 5) {
					diZiItem.Find ("biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang7";
				} else if (diziData.quality == 6) {
					diZiItem.Find ("biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang5";
				}
			} else {
				diZiItem.Find ("biaozhi").gameObject.SetActive (false);
			}
			
			// The portrait path is built from showId twice, as folder and as file prefix.
			UITools.SetUITexture (diZiItem.FindChild ("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
			
		}
	}
	
	private void DelItem (int loc)
	{
		Transform diZiItem = transform.FindChild (loc + "");
		diZiItem.gameObject.SetActive (false);
	}
	
	
	void OnActivate (bool state)
	{
		// Acts only when the checkbox turns on, and never on the first event this card receives.
		if (isSend && state) {
			if (leftTiaoZhanCount == 0) {
				
				// The checkbox is disabled on both paths so the challenge cannot be fired twice.
				transform.FindChild ("tiaozhan/Checkbox").GetComponent<UICheckbox> ().enabled = false;
				TanChuKuangControl.Instance.Show (TanChuKuangType.TiaoZhan, null);
			} else {
				transform.FindChild ("tiaozhan/Checkbox").GetComponent<UICheckbox> ().enabled = false;
                if (playerInfo != null)
                {
                    // The hero's own id against the shown player's id blocks a self-challenge with
                    // a message.
                    if (KindUtil.GetHeroInfo().id == playerInfo.playerId)
                    {
                        SystemInfoControl.Instance.ShowInfo("不能挑战自己!");
				} else {
                        game.util.Dictionary para = new game.util.Dictionary();
					// The request carries the shown player's level under "index" and their id
					// under "id".
					para ["index"] = playerInfo.level;
                        para["id"] = playerInfo.playerId;

                        UnityEngine.Debug.Log("开始挑战  "+playerInfo.level+"        "+playerInfo.playerId);
						// Records the start time in whole seconds since startup and sets a flag on
						// MainUICtroler before the request is sent.
						MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;//开始游戏时间记录
						MainUICtroler.isCheck=true;
                        NetFacade.GetInstance().SendNotification("TIAOZHAN_C", para);
					}
					
				}
				
			}
			
			// The card closes after any handled activation: popup, self-challenge message or sent
			// request.
			Close ();
		}
		isSend = true;
	}
	
	private void SetUISprite (Transform trans, int quality)
	{
		string spriteName = string.Empty;
		// Qualities 0 and 1 share a frame; any value outside 0 to 4 matches no case and sets the
		// empty string as the name.
		switch (quality) {
		case 0:
		case 1:
			spriteName = "17";
			break;
		case 2:
			spriteName = "19";
			break;
		case 3:
			spriteName = "18";
			break;
		case 4:
			spriteName = "16";
			break;
		}
		trans.GetComponent<UISprite> ().spriteName = spriteName;
	}
	
	private void OnClickXiuLian ()
	{
		
		// Training opens only when the hero's level meets the limit returned for entry 311;
		// otherwise a message is shown and the card stays.
		if (KindUtil.GetHeroInfo ().campLv < ClientSpecialLimintCenter.getSelf ().getLevelLimit(311)) {
			SystemInfoControl.Instance.ShowInfo ("亲，您的等级大于"+ClientSpecialLimintCenter.getSelf().getLevelLimit(311)+"级，才能进入弟子修炼哦！");
			return;
		}
	
		Destroy (gameObject);
	
		Dictionary dic = new Dictionary ();
		// showUI = 3 is passed to diziAboutUI as its start option.
		dic ["showUI"] = 3;
		GUIManage.Instance.RequestFirstUI2 ("diziAboutUI", dic);
		PublicBGCtroler.instance.HideTheTextureBG ();
	}
	
}
