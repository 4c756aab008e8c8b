/*
 * Static helpers that read the hero's SchoolInfoVO from the data facade and map numbers to colour
 * tags, sprite names and labels. Most mappings fall back to a default for values they do not list.
 */
using System.Collections.Generic;
using game.facade.data;
using game.model.proxy;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;

/// <summary>
/// 取主角数据与各种显示用的换算（品质颜色、数字图片、类型名）。
/// </summary>
public class KindUtil
{
	public enum colorType { orange }

	public static SchoolInfoVO GetHeroInfo()
	{
		// A direct cast: Data that is not a SchoolInfoVO throws, and null Data returns null.
		return (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
	}

	// 背包里该物品，没有时为 null
	public static GoodsVO GetBagGoods(int goodsId)
	{
		return GetHeroInfo().getGoodsByGoodsId(goodsId);
	}

	public static int GetBagGoodsNum(int goodsId)
	{
		GoodsVO goods = GetBagGoods(goodsId);
		// Returns 0 when the bag has none of the goods.
		return goods == null ? 0 : goods.num;
	}

	// 品质颜色标记（1白2绿3蓝4紫5橙），文字后以 "[-]" 收尾
	public static string getQualityColor(int quality)
	{
		// Quality 1 and any unlisted value fall through to white.
		switch (quality)
		{
			case 2: return "[00ff00]";
			case 3: return "[00a2ff]";
			case 4: return "[c000ff]";
			case 5: return "[ff8a00]";
		}
		return "[ffffff]";
	}

	public static string getQualitySpriteName(int quality)
	{
		return game.util.UtilTools.GetEquipPinZhiForSpriteName(quality);
	}

	public static string getQualityTexture(int quality)
	{
		return game.util.UtilTools.GetWupinQualityColor(quality);
	}

	public static string GetTheCorlor(colorType type)
	{
		// Ignores type and always returns the same tag as quality 5.
		return "[ff8a00]";
	}

	// 数字图片
	public static string GetNum(int n)
	{
		// For example, 7 gives num7; no range is checked.
		return "num" + n;
	}

	// VIP 数字图片
	public static string GetNum2(int n)
	{
		return "vip" + n;
	}

	public static string GetNumTexture(int n)
	{
		return "shuzi" + n;
	}

	// 排名数字图片
	public static string GetNumTexture1(int n)
	{
		return "rank" + n;
	}

	// 武学类型1（1外2内3身法4集气）的图片
	public static string GetJiNengType(int type)
	{
		return "jineng" + type;
	}

	// 武学类型2（1防御2速度3无）：伤害数值前的文字
	public static string GetJiNengAttrType(int type)
	{
		switch (type)
		{
			case 1: return "防御伤害:";
			case 2: return "速度伤害:";
		}
		return "伤害:";
	}

	// 战斗评价图片：1-3 星，4 决战
	public static string GetBattleType(int starLv)
	{
		// Star level 3 and any unlisted value give dasheng.
		switch (starLv)
		{
			case 1: return "xiansheng";
			case 2: return "shengli";
			case 4: return "juezhan";
		}
		return "dasheng";
	}

	public static string GetCHANum(int n)
	{
		return UITools.GetBigInt(n);
	}

	// 秒数 → 时:分:秒
	public static string getTime(int seconds)
	{
		// For example, 3725 seconds gives 01:02:05; more than 99 hours prints more hour digits.
		return (seconds / 3600).ToString("00") + ":" + (seconds % 3600 / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
	}

	// 勇闯属性的图标（icon）和美术字（zi）
	public static game.util.Dictionary GetAttrColorNameForYongChuang(string attrName)
	{
		game.util.Dictionary d = new game.util.Dictionary();
		switch (attrName)
		{
			case "力量": d["icon"] = "yongchuang_hong"; d["zi"] = "yongchuang_liliang"; break;
			case "精气": d["icon"] = "yongchuang_lan"; d["zi"] = "yongchuang_jingqi"; break;
			case "速度": d["icon"] = "yongchuang_lv"; d["zi"] = "yongchuang_sudu"; break;
			// Any other attribute name uses the yellow icon and the generic text.
			default: d["icon"] = "yongchuang_huang"; d["zi"] = "yongchuang_qita"; break;
		}
		return d;
	}

	// 穿着名为 name 的装备的弟子，是否也穿着 equipId（套装件数）
	public static bool isHaveEquip(int equipId, string name)
	{
		foreach (HeroPlayerInfoVO dizi in GetHeroInfo().diZiList.Values)
		{
			// A dizi is checked for equipId only if it also wears something named name; the first
			// such match returns true.
			if (!dizi.equip.Exists(e => e.name == name)) continue;
			if (dizi.equip.Exists(e => e.equipId == equipId)) return true;
		}
		return false;
	}
}
