/*
 * Fills a tip panel that lists goods or equipment. It sets the title and count labels, then goes
 * through a dictionary. For each entry it reuses or clones a row named XiuLianDaoJuItem_ plus a
 * 1-based index under DraggablePanel/Grid, and fills in the price, name, quality sprite, icon and
 * description. Each row's button is set up either to buy or to use the item, and clicks reach
 * target through UIButtonMessage function names. The ShopEquip variants point the buy button at
 * this component's ShopEquipNetwork instead. That method checks yuanBao against the discounted
 * price, then either sends a purchase request or opens a shortfall prompt whose button leads to
 * qianwangVipCZ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.game.common.config.configData;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;

public class DaoJuYongControl : MonoBehaviour {

	void Start () {
	}

	/// <summary>
	/// The caller supplies the owned goods, the shop configuration and the player info. Each row
	/// shows the buy button when the item is not owned and the use button otherwise. For example,
	/// an owned count of 3 produces the use label with "(3)", wired to UseFunction.
	/// </summary>
	public void InitAndData(string titleStr,string daojuValue,Dictionary<int,GoodsData> goodsData , Dictionary<int,GoodsVO> goodsVODic ,Dictionary<int,ShopData> shopConfigDic,GameObject target,SchoolInfoVO schoolInfoVO ,string ShopFunction,string UseFunction)

	{
		// Any missing dictionary stops the fill before a label is touched.
		if(goodsData == null || goodsVODic == null || shopConfigDic == null )
		{
			Debug.LogError("Null Null Null");
			return;
		}

		UITools.SetUILabel(transform.FindChild("LabelTitle"),titleStr);

		UITools.SetUILabel(transform.FindChild("LabelValue1"),daojuValue);

		GameObject Item = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;
		// This changes the collider on the loaded prefab asset itself, so every clone made
		// afterwards inherits the state. Rows found through GameObject.Find keep whatever they
		// had. With 2 entries colliders are off, and with 3 they are on.
		if(goodsData.Count <= 2)
		{
			Item.collider.enabled =  false;
		}else
		{
			Item.collider.enabled =  true;
		}

		Transform DiBanTrans = transform.FindChild("DraggablePanel/Grid");

	
		// The index is 1-based and follows dictionary enumeration order, so the first entry maps
		// to XiuLianDaoJuItem_1. GameObject.Find searches the whole scene for an active object of
		// that name. Rows left from an earlier, larger fill are not removed.
		int i = 0;
		foreach(KeyValuePair<int,GoodsData> good in goodsData)
		{
			i ++;
			Transform goodItem;
			if(GameObject.Find("XiuLianDaoJuItem_" + i) != null)
			{
				goodItem = GameObject.Find("XiuLianDaoJuItem_" + i).transform;
			}else
			{
				goodItem = CloneTransform(Item,DiBanTrans ,"XiuLianDaoJuItem_" + i,Vector3.zero,Vector3.one);
			}




			// Without a shop entry the price label keeps whatever text the row already had.
			if(shopConfigDic.ContainsKey(good.Value.id))
			{
				UITools.SetUILabel(goodItem.FindChild("LabelValue2"), shopConfigDic[good.Value.id].price+"");
			}
			UITools.SetUILabel3(goodItem.FindChild("Label0"),good.Value.name,good.Value.quality);


			 

			UITools.SetUISprite(goodItem.FindChild("Sprite3"),good.Value.quality);


			UITools.SetUITexture(goodItem.FindChild("Texture_4"),"Icons/icon/" + good.Value.icon2);

			UITools.SetUILabel(goodItem.FindChild("DescLabel"),good.Value.gaiShu);
			/*
			 如果没有该物品，它在购买物品，价格没人民币，人民币价格为0，使用元宝；
			 如果有物品，就使用
			 */
			if(goodsVODic == null || ! goodsVODic.ContainsKey(good.Value.id) || goodsVODic[good.Value.id].num <= 0 )
			{
				UITools.SetUILabel(goodItem.FindChild("Button/Label"), "购买");
				goodItem.FindChild("Button/UserButton").gameObject.SetActive(false);
				goodItem.FindChild("Button/ShopButton").gameObject.SetActive(true);
				goodItem.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = good.Value;


				UIButtonMessage ShopButtonMessage = goodItem.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
				ShopButtonMessage.target = target;
				// The label shows price, but affordability is judged against zkPrice. For example,
				// with yuanBao 50 and zkPrice 60, target receives "YuanBaoBuZu" instead of
				// ShopFunction. A goods id missing from the shop config also ends up there.
				if(shopConfigDic.ContainsKey(good.Value.id)  && schoolInfoVO.yuanBao >= shopConfigDic[good.Value.id].zkPrice)
				{
					ShopButtonMessage.functionName = ShopFunction;
				}else
				{
					ShopButtonMessage.functionName = "YuanBaoBuZu";
				}
			}else
			{
				UITools.SetUILabel(goodItem.FindChild("Button/Label"), "使用(" + goodsVODic[good.Value.id].num + ")");
				goodItem.FindChild("Button/ShopButton").gameObject.SetActive(false);
				goodItem.FindChild("Button/UserButton").gameObject.SetActive(true);

				goodItem.FindChild("Button/UserButton").GetComponent<GUIItem>().GameProperty = good.Value;

				UIButtonMessage UseButtonMessage = goodItem.FindChild("Button/UserButton").GetComponent<UIButtonMessage>();
				UseButtonMessage.target = target;
				UseButtonMessage.functionName = UseFunction;
			}


		}
	}




	/// <summary>
	/// 自己获取数据，从GoodsData获取数据
	/// </summary>
	/// <param name="titleStr">Title string.</param>
	/// <param name="daojuValue">Daoju value.</param>
	/// <param name="goodsData">Goods data.</param>
	/// <param name="target">Target.</param>
	/// <param name="ShopFunction">Shop function.</param>
	/// <param name="UseFunction">Use function.</param>
	public void InitAndData(string titleStr,string daojuValue,Dictionary<int,GoodsData> goodsData  ,GameObject target ,string ShopFunction,string UseFunction)
	{
		if(goodsData == null || goodsData.Count == 0 )
		{
			Debug.LogError("Null Null Null");
			return;
		}
		
		UITools.SetUILabel(transform.FindChild("LabelTitle"),titleStr);
		
		UITools.SetUILabel(transform.FindChild("LabelValue1"),daojuValue);
		
		GameObject Item = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;
		if(goodsData.Count <= 2)
		{
			Item.collider.enabled =  false;
		}else
		{
			Item.collider.enabled =  true;
		}
		
		Transform DiBanTrans = transform.FindChild("DraggablePanel/Grid");
		
		
		int i = 0;
		Transform goodItem;
		foreach(KeyValuePair<int,GoodsData> good in goodsData)
		{
			i ++;
		
			if(GameObject.Find("XiuLianDaoJuItem_" + i) != null)
			{
				goodItem = GameObject.Find("XiuLianDaoJuItem_" + i).transform;
			}else
			{
				goodItem = CloneTransform(Item,DiBanTrans ,"XiuLianDaoJuItem_" + i,Vector3.zero,Vector3.one);
			}
			
			
			if(ShopConfigData.getSelf().dicForGoodsId.ContainsKey(good.Value.id))
			{
				UITools.SetUILabel(goodItem.FindChild("LabelValue2"), ShopConfigData.getSelf().dicForGoodsId[good.Value.id].price+"");
			}
			UITools.SetUILabel3(goodItem.FindChild("Label0"),good.Value.name,good.Value.quality);
			
			
			
			
			
			UITools.SetUISprite(goodItem.FindChild("Sprite3"),good.Value.quality);
			
			
			UITools.SetUITexture(goodItem.FindChild("Texture_4"),"Icons/icon/" + good.Value.icon2);
			
			UITools.SetUILabel(goodItem.FindChild("DescLabel"),good.Value.gaiShu);

			SchoolInfoVO heroInfoVO = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
			GoodsVO goodsVO = heroInfoVO.getGoodsByGoodsId(good.Value.id);
			// A null GoodsVO means the hero holds none of this goods id, so the row offers a
			// purchase.
			if(goodsVO == null || goodsVO.num <= 0 )
			{
				UITools.SetUILabel(goodItem.FindChild("Button/Label"), "购买");
				goodItem.FindChild("Button/UserButton").gameObject.SetActive(false);
				goodItem.FindChild("Button/ShopButton").gameObject.SetActive(true);
				goodItem.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = good.Value;
				
				
				UIButtonMessage ShopButtonMessage = goodItem.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
				ShopButtonMessage.target = target;
				if(ShopConfigData.getSelf().dicForGoodsId.ContainsKey(good.Value.id)  && heroInfoVO.yuanBao >= ShopConfigData.getSelf().dicForGoodsId[good.Value.id].zkPrice)
				{
					ShopButtonMessage.functionName = ShopFunction;
				}else
				{
					ShopButtonMessage.functionName = "YuanBaoBuZu";
				}
			}else
			{
				UITools.SetUILabel(goodItem.FindChild("Button/Label"), "使用(" + goodsVO.num + ")");
				goodItem.FindChild("Button/ShopButton").gameObject.SetActive(false);
				goodItem.FindChild("Button/UserButton").gameObject.SetActive(true);
				
				goodItem.FindChild("Button/UserButton").GetComponent<GUIItem>().GameProperty = good.Value;
				
				UIButtonMessage UseButtonMessage = goodItem.FindChild("Button/UserButton").GetComponent<UIButtonMessage>();
				UseButtonMessage.target = target;
				UseButtonMessage.functionName = UseFunction;
			}
			
			
		}
	}







	/// <summary>
	/// Position and scale are set after reparenting, so they are local to parentTrans. The
	/// overloads pass zero and one here.
	/// </summary>
	Transform CloneTransform(GameObject go,Transform parentTrans,string name,Vector3 position,Vector3 scale)
	{
		Transform clone = (UnityEngine.Object.Instantiate(go) as GameObject).transform;
		clone.parent = parentTrans;
		clone.name = name;
		clone.localPosition = position;
		clone.localScale = scale;
		return clone;
	}



	/// <summary>
	/// Shops the equip.
	/// </summary>
	/// <param name="titleStr">Title string.</param>
	/// <param name="daojuValue">Daojuvalue. 道具拥有数量</param>
	/// <param name="goodsData">数据Dic.</param>
	public void  ShopEquip(string titleStr,string daojuValue,Dictionary<int,GoodsData> goodsData)
	{
		if(goodsData == null ||Resources.Load("UI/Tips/TipsDaoJuItem") == null)
		{
			Debug.LogError("Data Null");
			return;
		}

		UITools.SetUILabel(transform.FindChild("LabelTitle"),titleStr);
		
		UITools.SetUILabel(transform.FindChild("LabelValue1"),daojuValue);
		
		GameObject Item = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;
		if(goodsData.Count <= 2)
		{
			Item.collider.enabled =  false;
		}else
		{
			Item.collider.enabled =  true;
		}
		
		Transform DiBanTrans = transform.FindChild("DraggablePanel/Grid");
		
		
		int i = 0;
		Transform goodItem;
		foreach(KeyValuePair<int,GoodsData> good in goodsData)
		{
			i ++;
			
			if(GameObject.Find("XiuLianDaoJuItem_" + i) != null)
			{
				goodItem = GameObject.Find("XiuLianDaoJuItem_" + i).transform;
			}else
			{
				goodItem = CloneTransform(Item,DiBanTrans ,"XiuLianDaoJuItem_" + i,Vector3.zero,Vector3.one);
			}

			// A goods id with no shop entry leaves both the price label and the button's
			// GameProperty unchanged.
			if(getShopData(good.Value.id) != null)
			{
				UITools.SetUILabel(goodItem.FindChild("LabelValue2"), getShopData(good.Value.id).price+"");
				goodItem.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = getShopData(good.Value.id).id;
			}


			UITools.SetUILabel3(goodItem.FindChild("Label0"),good.Value.name,good.Value.quality);
			
			
			
			
			
			UITools.SetUISprite(goodItem.FindChild("Sprite3"),good.Value.quality);
			
			
			UITools.SetUITexture(goodItem.FindChild("Texture_4"),"Icons/icon/" + good.Value.icon2);
			
			UITools.SetUILabel(goodItem.FindChild("DescLabel"),good.Value.gaiShu);
			
			UITools.SetUILabel(goodItem.FindChild("Button/Label"), "购买");
			goodItem.FindChild("Button/UserButton").gameObject.SetActive(false);
			goodItem.FindChild("Button/ShopButton").gameObject.SetActive(true);

			
			
			UIButtonMessage ShopButtonMessage = goodItem.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
			ShopButtonMessage.target = gameObject;
			ShopButtonMessage.functionName = "ShopEquipNetwork";
		}
	}


	/// <summary>
	/// Shops the equip.
	/// </summary>
	/// <param name="titleStr">Title string.</param>
	/// <param name="daojuValue">Daojuvalue. 道具拥有数量</param>
	/// <param name="goodsData">数据Dic.</param>
	public void  ShopEquip(string titleStr,string daojuValue,Dictionary<int,EquipData> goodsData)
	{
		if(goodsData == null || Resources.Load("UI/Tips/TipsDaoJuItem") == null)
		{
			Debug.LogError("Data Null");
			return;
		}
		
		UITools.SetUILabel(transform.FindChild("LabelTitle"),titleStr);
		
		UITools.SetUILabel(transform.FindChild("LabelValue1"),daojuValue);
		
		GameObject Item = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;
		if(goodsData.Count <= 2)
		{
			Item.collider.enabled =  false;
		}else
		{
			Item.collider.enabled =  true;
		}
		
		Transform DiBanTrans = transform.FindChild("DraggablePanel/Grid");
		
		
		int i = 0;
		Transform goodItem;
		foreach(KeyValuePair<int,EquipData> good in goodsData)
		{
			i ++;
			
			if(GameObject.Find("XiuLianDaoJuItem_" + i) != null)
			{
				goodItem = GameObject.Find("XiuLianDaoJuItem_" + i).transform;
			}else
			{
				goodItem = CloneTransform(Item,DiBanTrans ,"XiuLianDaoJuItem_" + i,Vector3.zero,Vector3.one);
			}
			
			if(getShopData(good.Value.id) != null)
			{
				UITools.SetUILabel(goodItem.FindChild("LabelValue2"), getShopData(good.Value.id).price+"");
				goodItem.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = getShopData(good.Value.id).id;
			}
			
			
			UITools.SetUILabel3(goodItem.FindChild("Label0"),good.Value.name,good.Value.pinZhi);
			
			
			
			
			
			UITools.SetUISprite(goodItem.FindChild("Sprite3"),good.Value.pinZhi);
			
			
			UITools.SetUITexture(goodItem.FindChild("Texture_4"),"Icons/icon/" + good.Value.icon);
			
			UITools.SetUILabel(goodItem.FindChild("DescLabel"),good.Value.desc);
			
			UITools.SetUILabel(goodItem.FindChild("Button/Label"), "购买");
			goodItem.FindChild("Button/UserButton").gameObject.SetActive(false);
			goodItem.FindChild("Button/ShopButton").gameObject.SetActive(true);
			
			
			
			UIButtonMessage ShopButtonMessage = goodItem.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
			ShopButtonMessage.target = gameObject;
			ShopButtonMessage.functionName = "ShopEquipNetwork";
		}
	}

	/// <summary>
	/// Returns the shop entry keyed by goods id, or null when the config has none. The ShopEquip
	/// loops call it up to three times per row.
	/// </summary>
	ShopData getShopData(int id)
	{

		if(ShopConfigData.getSelf().dicForGoodsId.ContainsKey(id))
		{
			return ShopConfigData.getSelf().dicForGoodsId[id];
		}else
		{
			return null;
		}
	}


	/// <summary>
	/// Receives the clicked shop button. It acts only when that button's GameProperty holds a boxed
	/// int, which is the shop id set by ShopEquip; anything else is ignored.
	/// </summary>
	void ShopEquipNetwork(GameObject buttonGo)
	{
		if(buttonGo.GetComponent<GUIItem>() != null && buttonGo.GetComponent<GUIItem>().GameProperty != null && buttonGo.GetComponent<GUIItem>().GameProperty is int)
		{


			Debug.LogError("id :  " + (int)buttonGo.GetComponent<GUIItem>().GameProperty);

			// Compares the hero's yuanBao with the discounted price from the shop config, looked
			// up by the stored shop id.
			if(((SchoolInfoVO)KindUtil.GetHeroInfo()).yuanBao >= ShopConfigData.getSelf().getShopData((int)buttonGo.GetComponent<GUIItem>().GameProperty).zkPrice)
			{
				// Always buys a quantity of 1. The loading indicator is shown and this panel
				// closed before the SC_BUY_GOODS notification goes out.
				game.util.Dictionary data = new game.util.Dictionary();
				data["SP_Id"] = (int)buttonGo.GetComponent<GUIItem>().GameProperty;
				
				data["num"] = 1;
				data["type"] = 1;
				Loading.Instance.isLoading(true);
				Close();
				game.facade.net.NetFacade.GetInstance().SendNotification(game.facade.net.NetFacadeCMD.SC_BUY_GOODS,data);
			}else
			{
				// The prompt's confirm button calls qianwangVipCZ back on this object.
				YuanBaoBuZu("元宝不足","亲，元宝不足，请前往商城充值！",gameObject,"qianwangVipCZ",null,"前往商城");
			}





		}
	}


	/// <summary>
	/// Opens the Tips/WuPinBuZu prompt at z -100. It passes the texts, the callback target,
	/// function name, data and button text on to WuPinBuZu.InitData.
	/// </summary>
	void YuanBaoBuZu(string titleStr,string labelStr,GameObject target,string functionName,System.Object data,string btStr)
	{
		Transform tfans =  GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu",null,new Vector3(0,0,-100),null,false,false,false);
		tfans.GetComponent<WuPinBuZu>().InitData(titleStr,labelStr,target,functionName,data,btStr);

	}

	/// <summary>
	/// go is the prompt's button, so its parent is taken as the prompt to destroy.
	/// </summary>
	void qianwangVipCZ(GameObject go)
	{

		// When ShutDownCharge is set the method returns at once, leaving both the prompt and this
		// panel open.
		if(ResourceLoader.instance.ShutDownCharge)
		{//判断公版版本
			return;
		}

		//关闭资源不足确认面板
		UITools.destroyGameObject(go.transform.parent.gameObject);
		//关闭本界面
		Close();
		//打开充值界面
		MainUICtroler.instance.showCZ();
	}
	/// <summary>
	/// Removal goes through GUIManage, so the UI manager's own bookkeeping is updated along with
	/// the object.
	/// </summary>
	void Close()
	{
		GUIManage.Instance.RemoveRequestUI(gameObject);
	}
}
