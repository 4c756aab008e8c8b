/*
 * One row in a goods picker. InitData fills it from a GoodsData and hooks its checkbox to Select,
 * which checks the bag and reports through two delegates the caller sets.
 */
using UnityEngine;
using game.model.vo.goods;

/// <summary>
/// 选用道具列表的一项：选中时背包里有就选上，没有就报物品不足并取消选中。
/// </summary>
public class UseGoodsUIItem : MonoBehaviour
{
	public delegate void SelectUseGoodsDelegate(bool use, GoodsData goodsData, GoodsVO goodsVO);
	public delegate void GoodsBuZuDelegate(GoodsData goodsData);
	public SelectUseGoodsDelegate selectUseGoodsItemDelegate;
	public GoodsBuZuDelegate goodsBuZuDelegate;
	private GoodsData goodsData;
	private UICheckbox checkbox;

	public void InitData(GoodsData goodsData, GoodsType goodsType)
	{
		this.goodsData = goodsData;
		UITools.SetUILabel3(transform.FindChild("LabelName"), goodsData.name, goodsData.quality);
		UITools.SetUILabel(transform.FindChild("LabelDesc"), goodsData.gaiShu);
		UITools.SetUILabel(transform.FindChild("LabelNum"), KindUtil.GetBagGoodsNum(goodsData.id).ToString());
		UITools.SetUITexture(transform.FindChild("Texture"), "Icons/icon/" + goodsData.icon2);
		checkbox = transform.FindChild("Checkbox").GetComponent<UICheckbox>();
		// Both delegates must be set before the box is toggled, because Select calls them without
		// null checks.
		checkbox.onStateChange = Select;
	}

	void Select(bool state)
	{
		GoodsVO goods = KindUtil.GetBagGoods(goodsData.id);
		// Checking goods that are not in the bag is undone and reported as a shortage. Unchecking
		// always passes through, possibly with null goods.
		if (state && goods == null)
		{
			// With the UICheckbox shown and no radio group, this reset fires onStateChange(false)
			// at once. So selectUseGoodsItemDelegate receives (false, goodsData, null) before
			// goodsBuZuDelegate runs.
			checkbox.isChecked = false;
			goodsBuZuDelegate(goodsData);
			return;
		}
		selectUseGoodsItemDelegate(state, goodsData, goods);
	}
}
