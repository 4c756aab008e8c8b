/*
 * Builds a selection panel of goods rows from the SelectUseGoodsUIItem prefab, one per dictionary
 * entry or a single given goods. It hands each row callbacks for selection and shortfall. Selected
 * goods gather in two id-keyed dictionaries. OkFunction passes these to useGoodsDelegate, together
 * with goodsType, and destroys the panel. A shortfall opens a prompt whose button closes this
 * panel and opens the store.
 */
using System.Collections.Generic;
using com.game.common.config.configData;
using UnityEngine;
using com.game.common.config;
using game.model.proxy;
using game.model.vo.goods;

public class SelectUseGoodsUI : MonoBehaviour
{

	
	public GoodsType goodsType;
	private List<SelectUseGoodsData> selectUseGoodsDatas = new List<SelectUseGoodsData>();

	/// <summary>
	/// Holds the selected inventory entries and goods definitions, both keyed by id.
	/// selectUseGoodsItemDelegate adds and removes entries, and OkFunction passes these same
	/// dictionaries on.
	/// </summary>
	private Dictionary<int ,GoodsVO> goodsVODic = new Dictionary<int, GoodsVO>();

	private Dictionary<int,GoodsData> goodsDataDic = new Dictionary<int, GoodsData>();


	public UseGoodsDelegate useGoodsDelegate;

	public delegate void UseGoodsDelegate(Dictionary<int ,GoodsData> goodsDataDic ,Dictionary<int ,GoodsVO> goodsVO,GoodsType goodsType);

	void OnEnable ()
	{
	}
	
	void InitData ()
	{
	
	}
	void InitAndData(System.Object data)
	{
	
	}

	/// <summary>
	/// Clones one row per entry, named SelectUseGoodsUIItem plus a 1-based index, under the grid.
	/// The collider is set on the prefab asset, so with a single entry every clone starts with it
	/// disabled.
	/// </summary>
	public void InitData(Dictionary<int ,GoodsData> goodsDataDic)
	{
		if(goodsDataDic == null||  goodsDataDic.Count == 0)
		{
			Debug.LogError("dddddddddddddd  00000000000000000");
			return;
		}

		if(Resources.Load("UI/Tips/SelectUseGoodsUIItem") == null)
		{
			Debug.LogError("dddddddddddddd  1111111111");
			return;
		}

		GameObject Item = Resources.Load("UI/Tips/SelectUseGoodsUIItem") as GameObject;
		if(goodsDataDic.Count == 1)
		{
			Item.GetComponent<Collider>().enabled =  false;
		}else
		{
			Item.GetComponent<Collider>().enabled =  true;
		}

		int i= 0;

		Transform DiBanTrans = transform.FindChild("DraggablePanel/Grid");
		foreach(KeyValuePair<int,GoodsData> goods in goodsDataDic)
		{
			i ++;

			Transform SelectUseGoodsUIItem = (Instantiate(Item) as GameObject).transform;

			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().InitData(goods.Value,goodsType);
			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().selectUseGoodsItemDelegate = new UseGoodsUIItem.SelectUseGoodsDelegate(selectUseGoodsItemDelegate);

			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().goodsBuZuDelegate = new UseGoodsUIItem.GoodsBuZuDelegate(goodsBuZuDelegate);


			GUIManage.Instance.NowUIPanel(SelectUseGoodsUIItem,Vector3.zero,"SelectUseGoodsUIItem" + i,DiBanTrans);
		}


		InitUI();
	}




	/// <summary>
	/// Creates a single row under the grid and turns off its collider. It then wires the same
	/// callbacks as the dictionary overload.
	/// </summary>
	public void InitData(GoodsData goodsData)
	{
		Transform SelectUseGoodsUIItem = GUIManage.Instance.NowUIPanelStr("UI/Tips/SelectUseGoodsUIItem",Vector3.zero," SelectUseGoodsUIItem0",transform.FindChild("DraggablePanel/Grid"));
		Debug.LogError("dddddddddddddd  00000000000000000");
			if(SelectUseGoodsUIItem != null)
			{
				SelectUseGoodsUIItem.GetComponent<Collider>().enabled =  false;
			}

			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().InitData(goodsData,goodsType);
			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().selectUseGoodsItemDelegate = new UseGoodsUIItem.SelectUseGoodsDelegate(selectUseGoodsItemDelegate);
			SelectUseGoodsUIItem.GetComponent<UseGoodsUIItem>().goodsBuZuDelegate = new UseGoodsUIItem.GoodsBuZuDelegate(goodsBuZuDelegate);


		InitUI();
	}



	/// <summary>
	/// A true use adds the goods to both dictionaries, and duplicate ids are skipped. A false use
	/// removes them, so one goods id appears at most once.
	/// </summary>
	void selectUseGoodsItemDelegate(bool use ,GoodsData goodsData,GoodsVO goodsvo)
	{
		if(use)
		{
			if(goodsvo != null && !goodsVODic.ContainsKey(goodsvo.id))
			{
				goodsVODic.Add(goodsvo.id,goodsvo);
			}
			
			if(goodsData != null && !goodsDataDic.ContainsKey(goodsData.id))
			{
				goodsDataDic.Add(goodsData.id,goodsData);
			}
		}else
		{
			if(goodsvo != null && goodsVODic.ContainsKey(goodsvo.id))
			{
				goodsVODic.Remove(goodsvo.id);
			}
			
			if(goodsData != null && goodsDataDic.ContainsKey(goodsData.id))
			{
				goodsDataDic.Remove(goodsData.id);
			}
		}
	}




	/// <summary>
	/// The prompt is placed 20 units below this panel's z position. Its button calls goodsBuZu on
	/// this object.
	/// </summary>
	void goodsBuZuDelegate(GoodsData goodsData)
	{
		Transform tfans =  GUIManage.Instance.NowUIAddChildStr("UI/Tips/WuPinBuZu",new Vector3(0,0,transform.localPosition.z - 20),"WuPinBuZu");
		tfans.GetComponent<WuPinBuZu>().InitData("物品不足","亲，物品不足,前往商城购买吧！",gameObject,"goodsBuZu",null,"前往商城");
	}

	/// <summary>
	/// Destroys this panel and the prompt, which is found by name. It then hides requested UIs and
	/// opens the store panel.
	/// </summary>
	void goodsBuZu(GameObject go)
	{
		UITools.destroyGameObject(this.gameObject);
		UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
		GUIManage.Instance.HideRequestUI(null);
		GUIManage.Instance.NowUIAddChildStr("UI/StoreUI",Vector3.zero,string.Empty ,"StorePanel");

	}
	public void UpdateData()
	{

	}

	/// <summary>
	/// Only XIU_LIAN_GOODS_TYPE sets the title and confirm texts. Any other type keeps the prefab's
	/// labels.
	/// </summary>
	public void InitUI()
	{
		switch(goodsType)
		{
		case GoodsType.XIU_LIAN_GOODS_TYPE:
			UITools.SetUILabel(transform.FindChild("Font/LabelTitle"),"修炼选项");
			UITools.SetUILabel(transform.FindChild("Font/OkLabel"),"开始修炼");
			break;

		}
	}

	/// <summary>
	/// The guide is advanced only at step 110 while that step's record is 0. The delegate receives
	/// the live selection dictionaries just before this panel is destroyed.
	/// </summary>
	void OkFunction(GameObject go)
	{
		if (GuideManager.NowIndex == 110 && DataManager.GetGuild("110") == 0)
		{
			GuideManager.Instance.GuildClickFun();
		}
 
		if(useGoodsDelegate != null)
		{
			useGoodsDelegate(goodsDataDic,goodsVODic,goodsType);
		}

		UITools.destroyGameObject(this.gameObject);
	}
	public void UpdateUI()
	{
		switch(goodsType)
		{
		case GoodsType.XIU_LIAN_GOODS_TYPE:

			break;
		}
	}
}
