/*
 * Fills the disciple tip from a DiZiData and an optional owned hero, then points its close button
 * at Close, which destroys the tip.
 */
using UnityEngine;
using game.model.vo.HeroPlayer;

/// <summary>
/// 弟子信息提示（预设 WuLinPu/TipsDiZi）：名字、品质、头像、介绍；已拥有的弟子再显示等级。
/// </summary>
public class TipsDiZi : MonoBehaviour
{
	public static TipsDiZi instance;

	void Awake()
	{
		instance = this;
	}

	public void diZiTips(DiZiData dizi, HeroPlayerInfoVO hero = null)
	{
		UITools.SetUILabel3(transform.FindChild("LabelName"), dizi.name, dizi.quality);
		UITools.SetUISprite4(transform.FindChild("Sprite3"), dizi.quality);
		// The portrait path is built from showId, e.g. showId 12 gives "role/12/12_touxiang". A
		// missing resource leaves the texture null.
		UITools.SetUITexture(transform.FindChild("Texture"), "role/" + dizi.showId + "/" + dizi.showId + "_touxiang");
		UITools.SetUILabel(transform.FindChild("LabelDesc"), dizi.des);
		// With a hero whose lv is 7 the label reads "Lv.7". Without a hero it is cleared instead
		// of keeping the prefab text.
		UITools.SetUILabel(transform.FindChild("LabelLv"), hero == null ? string.Empty : "Lv." + hero.lv);
		UIButtonMessage msg = transform.FindChild("ButtonClose").GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Close";
	}

	void Close()
	{
		UITools.destroyGameObject(gameObject);
	}
}
