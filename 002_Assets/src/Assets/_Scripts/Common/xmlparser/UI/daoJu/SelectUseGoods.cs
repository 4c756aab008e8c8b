/*
 * Holds one goods type for a selection list. It looks up the hero's inventory entry for that id
 * and caches it. When the item is selected, the use delegate is told whether any are owned, and
 * the shortfall delegate is called only when none are.
 */
using UnityEngine;
using com.game.common.config.configData;
using game.model.vo.goods;

public class SelectUseGoodsData {

	public SelectUseGoodsDelegate selectUseGoodsDelegate;

	public GoodsBuZuDelegate goodsBuZuDelegate;

	public delegate void SelectUseGoodsDelegate(bool use,GoodsData goodsData,GoodsVO goodsVO);
	public delegate void GoodsBuZuDelegate(GoodsData goodsData);

	public SelectUseGoodsData( GoodsData goodsData)
	{
		this.goodsData = goodsData;
	}


	private GoodsData goodsData;

	private GoodsVO goodsVO;

	private bool isUse;
	public void UpdateData()
	{

	}

	/// <summary>
	/// Looks up the inventory again on every call and refreshes the cached goodsVO and isUse. A
	/// count of zero or less counts as not owned.
	/// </summary>
	public bool goodsIsUser()
	{
		goodsVO = KindUtil.GetHeroInfo().getGoodsByGoodsId(goodsData.id);
		if(goodsVO != null && goodsVO.num > 0)
		{
			isUse = true;
			return true;
		}else
		{
			isUse = false;
			return false;
		}
	}

	/// <summary>
	/// After the first lookup the cached goodsVO is reused, so a found count stays stale until
	/// goodsIsUser runs again. A null cache triggers a fresh lookup on each call.
	/// </summary>
	public int getGoodsNum()
	{
		if(goodsVO == null)
		{
			goodsIsUser();
		}
		if(goodsVO !=null)
		{
			return goodsVO.num;
		}else
		{
			return 0;
		}
	}

	/// <summary>
	/// Deselecting does nothing. On selection, the use delegate fires first with the current state,
	/// then the shortfall delegate fires only when nothing is owned.
	/// </summary>
	public void selectGoods(bool selectBool)
	{
		if(selectBool)
		{
			isUse = goodsIsUser();
			useGoodsDelegate(isUse,goodsData,goodsVO);
			if(!isUse)
			{
				goodsBuZu(goodsData);
			}
		}
	}

	void useGoodsDelegate(bool isuse,GoodsData goodsdata,GoodsVO goodsvo)
	{
		if(selectUseGoodsDelegate != null)
		{
			selectUseGoodsDelegate(isuse,goodsdata,goodsvo);
		}
	}

	void goodsBuZu(GoodsData goodsdata)
	{
		if(goodsBuZuDelegate != null)
		{
			goodsBuZuDelegate(goodsdata);

		}
	}
}
