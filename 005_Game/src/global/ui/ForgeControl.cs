/*
 * Drives the forge tab for one EquipVO2. UpdateData picks the equipment and where it came from,
 * then fills the header, strengthen and recast sections. The button handlers send requests to
 * NET_FACADE. When replies arrive, UpdateUIQiangHua and UpdateUIChongZhu redraw and, if opened
 * from the list, ask EquipControl to refresh that cell. Return goes back either to the dizi screen
 * or to the equipment list, depending on DiZiInfoPanel.IsDiZi.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using game.facade;
using com.game.common.game.model.vo.equip;

/// <summary>
/// 装备打造分页（equipUI 的子物体 forgePanel）：选中装备的名字、品质、图标、等级；
/// 强化（本级与下一级的属性、花费银两，ZHUANGBEI_LEVEL）、重铸附加属性（ZHUANGBEI_CHUONGZHU）、打造（ZHUANGBEI_FORGE）。
/// 从装备列表打开（EquipControl.ChangeUIFinish）或从弟子信息打开（DiZiInfoPanel.DaZao，此时 DiZiInfoPanel.IsDiZi）。
/// </summary>
public class ForgeControl : MonoBehaviour
{
	public static ForgeControl Instance;

	/// <summary>
	/// The equipment currently shown; every Show method and request reads it, so UpdateData must
	/// run before any button works.
	/// </summary>
	private EquipVO2 vo;
	// 从装备列表打开时为真：强化、重铸后让 EquipControl 刷新那一格
	private bool fromList;

	public void Init()
	{
		Instance = this;
		SetButton("qianghua/ButtonQiangHua", "QiangHua");
		SetButton("chongzhu/ButtonChongZhu", "ChongZhu");
		SetButton("ButtonDaZao", "DaZao");
		SetButton("ButtonReturn", "Return");
		transform.FindChild("effect").gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	void SetButton(string name, string fn)
	{
		UIButtonMessage msg = transform.FindChild(name).GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = fn;
	}

	// (装备) 或 (本分页, 列表格子里的 info)：格子（info 的父物体）的 GUIItem 挂着装备
	public void UpdateData(params object[] v)
	{
		// Called with an EquipVO2 first, it uses it directly. Otherwise v[1] is the clicked info
		// object, and the equipment comes from the GUIItem on that object's parent cell.
		fromList = !(v[0] is EquipVO2);
		vo = fromList ? (EquipVO2)((GameObject)v[1]).transform.parent.GetComponent<GUIItem>().GameProperty : (EquipVO2)v[0];
		if (fromList)
			transform.parent.FindChild("equipPanel").gameObject.SetActive(false);
		ShowEquip();
		ShowQiangHua();
		ShowChongZhu();
	}

	// 强化成功：特效并提示新等级，一秒后收起
	public void ForgeEffect(EquipVO2 vo)
	{
		Transform effect = transform.FindChild("effect");
		UITools.SetUILabel(effect.FindChild("Label"), vo.lv + "级");
		effect.gameObject.SetActive(true);
		// Cancelling first lets a quick second success keep the effect up for a full second.
		CancelInvoke("HideEffect");
		Invoke("HideEffect", 1f);
	}

	void HideEffect()
	{
		transform.FindChild("effect").gameObject.SetActive(false);
	}

	public void UpdateUIQiangHua(EquipVO2 vo)
	{
		this.vo = vo;
		ShowEquip();
		ShowQiangHua();
		// Only list-opened views push the new data back into the list cell.
		if (fromList)
			EquipControl.Instance.SendMessage("UpdateItem", vo);
	}

	public void UpdateUIChongZhu(EquipVO2 vo)
	{
		this.vo = vo;
		ShowEquip();
		ShowChongZhu();
		if (fromList)
			EquipControl.Instance.SendMessage("UpdateItem", vo);
	}

	void ShowEquip()
	{
		// The name, quality frame and icon come from config by equipId, while level and smaQuality
		// come from this particular piece.
		EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
		UITools.SetUILabel3(transform.FindChild("LabelName"), data.name, data.pinZhi);
		UITools.SetUISprite2(transform.FindChild("Sprite (20)"), data.pinZhi);
		UITools.SetUISprite3(transform.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
		UITools.SetUITexture(transform.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
		UITools.SetUILabel(transform.FindChild("LabelLevel"), vo.lv + "级");
	}

	void ShowQiangHua()
	{
		Transform t = transform.FindChild("qianghua");
		UITools.SetUILabel(t.FindChild("LabelLv"), vo.lv + "级");
		UITools.SetUILabel(t.FindChild("LabelNextLv"), vo.nextLv + "级");
		UITools.SetUILabel(t.FindChild("LabelAttr"), AttrText(vo.listBasic));
		UITools.SetUILabel(t.FindChild("LabelNextAttr"), AttrText(vo.listNextQiangHua));
		UITools.SetUILabel(t.FindChild("LabelMoney"), vo.money.ToString());
	}

	void ShowChongZhu()
	{
		UITools.SetUILabel(transform.FindChild("chongzhu/LabelAttr"), AttrText(vo.listAppend));
	}

	// 每条属性一行：名字+数值
	string AttrText(List<Attribute> list)
	{
		string s = string.Empty;
		foreach (Attribute a in list)
			s += UITools.GetEquipAttributeInfo(a.typeAttr).show + "+" + a.valueAttr + "\n";
		return s;
	}

	// 强化：[装备 id, 唯一 id]，成功后 EquipBagServer 推 EQUIP_LEVEL；银两不足由服务器回错误提示
	void QiangHua()
	{
		List<object> body = new List<object>();
		body.Add(vo.equipId);
		body.Add(vo.onlyId);
		// The loading cover stays up until a reply handler or a fault clears it.
		Loading.Instance.isLoading(true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ZHUANGBEI_LEVEL", body);
	}

	// 重铸附加属性：唯一 id，回复后 EQUIP_CHONGZHU
	void ChongZhu()
	{
		Loading.Instance.isLoading(true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ZHUANGBEI_CHUONGZHU", vo.onlyId);
	}

	// 打造：[装备 id, 唯一 id]，新装备由背包推送加入
	void DaZao()
	{
		List<object> body = new List<object>();
		body.Add(vo.equipId);
		body.Add(vo.onlyId);
		// Unlike the other two requests, this one does not show the loading cover.
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ZHUANGBEI_FORGE", body);
	}

	// 返回：从弟子打开的回到弟子界面，否则回到装备列表
	void Return()
	{
		GameObject equipUI = transform.parent.gameObject;
		// IsDiZi is cleared before leaving so the next opening from the list is not treated as a
		// dizi opening.
		if (DiZiInfoPanel.IsDiZi)
		{
			DiZiInfoPanel.IsDiZi = false;
			GUIManage.Instance.removeUIFromList(equipUI);
			GUIManage.Instance.ShowRequestUIStr("diziAboutUI(Clone)");
			// Re-selects the dizi that was shown before, using the stored CurrentDiZiShowId,
			// before this screen is destroyed.
			DiZiAboutControl.Instance.infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(KindUtil.GetHeroInfo().diZiList[DiZiInfoPanel.CurrentDiZiShowId]);
			Destroy(equipUI);
		}
		else
		{
			gameObject.SetActive(false);
			equipUI.transform.FindChild("equipPanel").gameObject.SetActive(true);
		}
	}
}
