/*
 * Static helpers that write text, sprite names and textures into NGUI widgets found on given
 * Transforms. They also map goods ids to names, qualities and icons by digit count. setSoltHelper
 * combines these lookups to fill a whole item slot, and showTips uses the same digit rule to pick
 * a kind of tip. The rest are pure conversions for growth formulas, mood states and Chinese
 * numerals. Each setter expects the matching component on t and fails when it is absent.
 */
using System;
using UnityEngine;
using game.util;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;

/// <summary>
/// 界面常用的小工具：给标签、精灵、贴图赋值，品质框，格子，数值换算。
/// </summary>
public class UITools
{
	public static void SetUILabel(Transform t, string text)
	{
		t.GetComponent<UILabel>().text = text;
	}

	// 按品质着色的文字
	public static void SetUILabel3(Transform t, string text, int quality)
	{
		// "[-]" closes the colour code opened by getQualityColor, so text after it is not tinted.
		SetUILabel(t, KindUtil.getQualityColor(quality) + text + "[-]");
	}

	// 文字、颜色和描边颜色
	public static void SetUILabel5(Transform t, string text, Color color, Color effectColor)
	{
		UILabel label = t.GetComponent<UILabel>();
		label.text = text;
		label.color = color;
		label.effectColor = effectColor;
	}

	// 文字前加颜色标记，如 "[000000]"
	public static void SetUILable5(Transform t, string text, string colorPrefix)
	{
		SetUILabel(t, colorPrefix + text + "[-]");
	}

	public static void SetUISprite5(Transform t, string spriteName)
	{
		t.GetComponent<UISprite>().spriteName = spriteName;
	}

	// 物品格子的品质框
	public static void SetUISprite(Transform t, int quality)
	{
		SetUISprite5(t, GetQuality1(quality));
	}

	// 品质底
	public static void SetUISprite2(Transform t, int quality)
	{
		SetUISprite5(t, "dp" + quality);
	}

	// 装备品质框
	public static void SetUISprite3(Transform t, int quality)
	{
		SetUISprite5(t, UtilTools.GetEquipPinZhiForSpriteName(quality));
	}

	// 弟子、阵法的品质边框
	public static void SetUISprite4(Transform t, int quality)
	{
		SetUISprite5(t, "kuang" + quality);
	}

	// 套装框
	public static void SetUISprite6(Transform t, int quality)
	{
		SetUISprite5(t, "taozhuang" + quality);
	}

	// 品级字
	public static void SetPinJi(Transform t, int quality)
	{
		SetUISprite5(t, "xp" + quality);
		// MakePixelPerfect resizes the widget to the native size of the newly set sprite.
		t.GetComponent<UISprite>().MakePixelPerfect();
	}

	public static void SetUITexture(Transform t, string path)
	{
		// A wrong path or an asset that is not a texture yields null, which clears the texture.
		t.GetComponent<UITexture>().mainTexture = Resources.Load(path) as Texture;
	}

	public static string GetQuality1(int quality)
	{
		return UtilTools.GetWupinQualityColor(quality);
	}

	// 心情状态：1 好，-5 到 -20 逐级变差（修炼成功率的修正）
	public static int getXinQingZhuangTai(int xinQing)
	{
		// Bands of 20 points: 85 gives 1, 75 gives -5, 45 gives -10, 25 gives -15, and 10 or any
		// negative value gives -20.
		if (xinQing >= 80) return 1;
		if (xinQing >= 60) return -5;
		if (xinQing >= 40) return -10;
		if (xinQing >= 20) return -15;
		return -20;
	}

	// 只显示当前心情状态的图标
	public static void DiziXinqingIcon(Transform t, int xinQing)
	{
		int state = getXinQingZhuangTai(xinQing);
		// t needs children named "1", "-5", "-10", "-15" and "-20". Only the child for the current
		// state stays active.
		foreach (int s in new int[] { 1, -5, -10, -15, -20 })
			t.FindChild(s.ToString()).gameObject.SetActive(s == state);
	}

	/// <summary>
	/// 填一个物品格子：名字、品质、图标、数量；负 id 是该弟子的魂魄，显示魂魄标记。
	/// </summary>
	public static void setSoltHelper(Transform slot, Transform nameLbl, Transform qualitySprite, Func<int, string> qualityToSprite, Transform icon, Transform numLbl, int num, int goodsId, Transform hunpoMark)
	{
		// Name, quality and icon all come from the same id, so a five-digit or negated id resolves
		// through the disciple table.
		string name = GetNameFromID(goodsId);
		int quality = GetQuailityFromID(goodsId);
		SetUILabel(nameLbl, name);
		SetUISprite5(qualitySprite, qualityToSprite(quality));
		SetUITexture(icon, GetIconFromID(goodsId));
		if (numLbl != null)
			SetUILabel(numLbl, num > 1 ? num.ToString() : string.Empty);
		// Only negative ids mark souls: -10023 shows the mark, 10023 hides it.
		hunpoMark.gameObject.SetActive(goodsId < 0);
	}

	public static void destroyGameObject(GameObject go)
	{
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// 按 id 位数打开 Tips（同 GiftBagControl.ShowTips）：6 位武学，7 位装备，其余物品（带数量），只带一个关闭按钮。
	/// </summary>
	public static void showTips(int goodsId, int num)
	{
		Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin), null, null);
		// Examples: 123456 opens a level 1 skill tip, 1234567 opens an equipment tip, and 12345678
		// opens a goods tip that shows num.
		switch (goodsId.ToString().Length)
		{
			case 6:
				HeroPlayerSkillVO skill = new HeroPlayerSkillVO();
				skill.orderId = goodsId;
				skill.lv = 1;
				Tips.ShowTips(TipsBigType.WuGong, skill);
				return;
			case 7:
				EquipVO2 equip = new EquipVO2();
				equip.getEquipVO(goodsId);
				Tips.ShowTips(TipsBigType.ZhuangBie, equip);
				return;
		}
		GoodsVO vo = new GoodsVO();
		vo.id = goodsId;
		Tips.ShowTips(TipsBigType.WuPin, vo, num);
	}

	/// <summary>
	/// 按成长公式 "基础;成长" 算 lv 级的值，再乘 multiplier（百分比属性传 100）。
	/// </summary>
	public static int GetShenJia(string growthFormula, int level, int multiplier)
	{
		string[] s = growthFormula.Split(';');
		double grow = s.Length > 1 ? Convert.ToDouble(s[1]) : 0;
		// Example: "10;2.5" at level 3 with multiplier 1 gives (10 + 2.5 × 2) × 1 = 15, and
		// "0.05;0.01" at level 3 with multiplier 100 gives 7. Level 1 returns base × multiplier.
		// Math.Round rounds halves to even by default, so 2.5 becomes 2.
		return (int)Math.Round((Convert.ToDouble(s[0]) + grow * (level - 1)) * multiplier);
	}

	// 数字转大写：1 → 一，12 → 十二
	public static string GetBigInt(int n)
	{
		string[] d = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
		// Examples: 7 gives 七, 10 gives 十, 15 gives 十五, 20 gives 二十 and 47 gives 四十七. From 100 up
		// the Arabic digits are returned, and a negative n indexes outside d and throws.
		if (n < 10) return d[n];
		if (n < 20) return "十" + (n % 10 == 0 ? string.Empty : d[n % 10]);
		if (n < 100) return d[n / 10] + "十" + (n % 10 == 0 ? string.Empty : d[n % 10]);
		return n.ToString();
	}

	public static ShuXingJianSuoData GetEquipAttributeInfo(string key)
	{
		return ShuXingJianSuoConfigData.getSelf().data[key];
	}

	// id 位数：5 弟子（负数为其魂魄），6 武学，7 装备，8 物品
	public static string GetNameFromID(int goodsId)
	{
		// The length of the absolute value picks the table. Every other length, including
		// five-digit disciple ids, falls to the disciple lookup with the sign removed, so -10023
		// reads disciple 10023.
		switch (Math.Abs(goodsId).ToString().Length)
		{
			// For six to eight digits the signed id is passed to the table unchanged.
			case 6: return JiNengConfigData.getSelf().getWuXueData(goodsId).name;
			case 7: return EquipConfigData.getSelf().getEquipData(goodsId).name;
			case 8: return GoodsConfigData.getSelf().getGoodsData(goodsId).name;
		}
		return DiZiCofigData.getSelf().GetDiziData(Math.Abs(goodsId)).name;
	}

	public static int GetQuailityFromID(int goodsId)
	{
		switch (Math.Abs(goodsId).ToString().Length)
		{
			case 6: return JiNengConfigData.getSelf().getWuXueData(goodsId).pingZhi;
			case 7: return EquipConfigData.getSelf().getEquipData(goodsId).pinZhi;
			case 8: return GoodsConfigData.getSelf().getGoodsData(goodsId).quality;
		}
		return DiZiCofigData.getSelf().GetDiziData(Math.Abs(goodsId)).quality;
	}

	// 图标的资源路径；弟子用头像
	static string GetIconFromID(int goodsId)
	{
		switch (Math.Abs(goodsId).ToString().Length)
		{
			case 6: return "Icons/icon/" + JiNengConfigData.getSelf().getWuXueData(goodsId).tuBiao;
			case 7: return "Icons/icon/" + EquipConfigData.getSelf().getEquipData(goodsId).icon;
			case 8: return "Icons/icon/" + GoodsConfigData.getSelf().getGoodsData(goodsId).icon2;
		}
		string showId = DiZiCofigData.getSelf().GetDiziData(Math.Abs(goodsId)).showId;
		// A disciple's icon is its portrait, e.g. showId 12 gives "role/12/12_touxiang".
		return "role/" + showId + "/" + showId + "_touxiang";
	}

	public static string DrawTheColorFromQuality(string text, int quality)
	{
		// Builds the same coloured string SetUILabel3 writes, but returns it instead of assigning
		// it.
		return KindUtil.getQualityColor(quality) + text + "[-]";
	}

	// 武学所需类型
	public static string GetSkillType(int type)
	{
		switch (type)
		{
			case 1: return "力量";
			case 2: return "精气";
			case 3: return "速度";
		}
		// Any type other than 1 to 3 yields an empty string.
		return string.Empty;
	}
}
