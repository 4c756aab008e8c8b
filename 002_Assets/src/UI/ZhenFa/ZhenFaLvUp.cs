/*
 * Drives the formation level-up screen. Show stores the formation being upgraded and builds a grid
 * of the player's other formations, leaving out the one in use, sorted by quality with four items
 * per page prefab. At most five pages stay alive. When the list holds more than twenty, Update
 * slides that window one page at a time as the scroll view comes to rest near either end. Ticking
 * checkboxes picks up to five formations to consume; they fill the material slots and an
 * experience percentage, and the level-up button posts them as a ZHENFA_LEVELUP notification.
 * ZhenFaLevelCallBack shows the result, reloads the formation from the player proxy and rebuilds
 * the grid.
 */
using game.facade.net;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using game.facade.data;
using PureMVC.Interfaces;
using game.model.vo;
using System.Collections;

public class ZhenFaLvUp : MonoBehaviour {
	/// <summary>
	/// Grid whose children are the page objects; its parent carries the draggable panel and the
	/// clipping UIPanel.
	/// </summary>
	public Transform levelUIGrid;

	/// <summary>
	/// Number of pages kept in the grid at once, and also the cap on selected materials in
	/// ClickBox, matching the five slots in UpdateZhenfaLevelUI.
	/// </summary>
	private const int maxPage = 5;
	/// <summary>
	/// Items built up front: five pages of four.
	/// </summary>
	private const int maxItem = 20;


	/// <summary>
	/// Live page objects in display order, so the scroll logic can drop one from either end.
	/// </summary>
	private LinkedList<Transform> pages = new LinkedList<Transform>();

	private UIDraggablePanel leveldragglePanel;
	private bool dynamicFlag = false;
	/// <summary>
	/// Index of the page just below the visible window: with five pages alive the grid holds pages
	/// CurrentHead-5 to CurrentHead-1. Set to 5 in InitLevelUI when the list exceeds twenty items.
	/// </summary>
	private int CurrentHead = 0;
	/// <summary>
	/// Scroll value seen when the panel last had no momentum; pages swap only when the value
	/// matches it, meaning the view has come to rest.
	/// </summary>
	private float perFrameScrollValue = 0;
	/// <summary>
	/// 1 means idle and 2 means a page swap is in progress; Update does nothing while it is not 1.
	/// </summary>
	private int addFlag = 1;
    private ZhenFaInfoVO currentVO;
	
	/// <summary>
	/// Set in Show so other code can reach the open screen through Instance; null until then.
	/// </summary>
	private static ZhenFaLvUp zflv = null;
	public static ZhenFaLvUp Instance {
		get { return zflv; }
	}

	void Update()  {
		if(addFlag != 1)return;
		// dynamicFlag is set only when there are more than twenty items, so shorter lists never
		// page.
		if(dynamicFlag){
			if(leveldragglePanel.currentMomentum.magnitude == 0){
				float scrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
				// Resting near the bottom: slide the window down by one page if items remain
				// beyond it.
				if( scrollValue == perFrameScrollValue && scrollValue > 0.74){
					if(CurrentHead*4 < levelzhenfa.Count && addFlag == 1){
						addFlag = 2;
						Loading.Instance.isLoading(true);
						// Drop the top page before building the next one so the window stays at
						// five pages.
						Transform trans = pages.First.Value;
						pages.RemoveFirst();
						DestroyImmediate(trans.gameObject);
						trans = null;
						
						// Example with 30 items: head 5 fills items 20–23 into page 5, head 6
						// fills 24–27, head 7 takes the else branch and fills only 28 and 29, and
						// at head 8 the check above fails so paging stops.
						if((CurrentHead+1)*4 < levelzhenfa.Count)
						{
							for(int i = CurrentHead*4; i < (CurrentHead+1)*4; i++) {
								// i/4 is integer division, so the suffix is the page index; when
								// no page with that name exists, a fresh prefab is instantiated
								// and appended to pages.
								Transform pageTrans = levelUIGrid.Find("zfLevelItem_" + Mathf.CeilToInt(i/4) );
								if(pageTrans == null){
									pageTrans = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
									pageTrans.parent = levelUIGrid;
									pageTrans.localScale = Vector3.one;
									pageTrans.name = "zfLevelItem_" + Mathf.CeilToInt(i/4);
									
									pages.AddLast(pageTrans);
									
								}
								Transform itemTrans = pageTrans.Find("Item" +  i % 4);
								
								InitLevelUIGrid(levelzhenfa[i],itemTrans);
							}
						}else{
							for(int i = CurrentHead*4; i < levelzhenfa.Count; i++)
							{
								Transform pageTrans = levelUIGrid.Find("zfLevelItem_" + Mathf.CeilToInt(i/4) );
								if(pageTrans == null){
									pageTrans = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
									pageTrans.parent = levelUIGrid;
									pageTrans.localScale = Vector3.one;
									pageTrans.name = "zfLevelItem_" + Mathf.CeilToInt(i/4);
									
									pages.AddLast(pageTrans);
									
								}
								Transform itemTrans = pageTrans.Find("Item" +  i % 4);
								
								InitLevelUIGrid(levelzhenfa[i],itemTrans);
							}
						}
						
						CurrentHead ++;
						
						// Reorder by numeric page suffix so the new page lands in place, then
						// centre the scrollbar so the user must scroll again before another swap.
						levelUIGrid.GetComponent<UIGrid>().sortByCustom = new UIGrid.SortByCustom(sort);
						levelUIGrid.GetComponent<UIGrid>().Reposition();
						leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
						leveldragglePanel.UpdateScrollbars(true);
				
						Loading.Instance.isLoading(false);
						addFlag = 1;
					}
				}else if( scrollValue == perFrameScrollValue && scrollValue < 0.26){
					
					if(addFlag == 1 && CurrentHead > maxPage){
						addFlag = 2;
						Loading.Instance.isLoading(true);
						Transform trans = pages.Last.Value;
						pages.RemoveLast();
						DestroyImmediate(trans.gameObject);
						trans = null;
						
						// Refill the page just above the window. Example: head 7 shows pages 2–6;
						// page 6 is removed, items 4–7 rebuild page 1, and head becomes 6.
						for(int i = (CurrentHead-maxPage-1) * 4; i < (CurrentHead-maxPage) * 4; i++) {
							Transform pageTrans = levelUIGrid.Find("zfLevelItem_" + Mathf.CeilToInt(i/4) );
							if(pageTrans == null){
								pageTrans = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
								pageTrans.parent = levelUIGrid;
								pageTrans.localScale = Vector3.one;
								pageTrans.name = "zfLevelItem_" + Mathf.CeilToInt(i/4);
								
								// AddFirst keeps pages in display order, since this page goes
								// above the rest.
								pages.AddFirst(pageTrans);
								
							}
							Transform itemTrans = pageTrans.Find("Item" +  i % 4);
							
							InitLevelUIGrid(levelzhenfa[i],itemTrans);
						}
						
						CurrentHead --;
						
						levelUIGrid.GetComponent<UIGrid>().sortByCustom = new UIGrid.SortByCustom(sort);
						levelUIGrid.GetComponent<UIGrid>().Reposition();
						leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
						leveldragglePanel.UpdateScrollbars(true);
				
						Loading.Instance.isLoading(false);
						addFlag = 1;
					}
				}
				perFrameScrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
			}
		}
	}




	/// <summary>
	/// Candidate formations to consume, sorted by quality; the grid shows a window of it.
	/// </summary>
	private List<ZhenFaInfoVO> levelzhenfa = new List<ZhenFaInfoVO>();
	
	/// <summary>
	/// Expects data to hold the formation to upgrade under the key "vo". The draggable panel is
	/// fetched here, so InitLevelUI and Update rely on Show running first.
	/// </summary>
	void Show(game.util.Dictionary data){
		leveldragglePanel = levelUIGrid.parent.GetComponent<UIDraggablePanel>();
		this.currentVO = (ZhenFaInfoVO)((Dictionary<object,object>) data)["vo"];
		zflv = this;
		InitLevelUI(true);
	}
	 

	/// <summary>
	/// Rebuilds the screen from the player proxy. A false FromTheClient leaves the result panel
	/// visible after a level-up reply. pages.Clear only forgets the page objects; the callers
	/// destroy them through delayDelete.
	/// </summary>
	private void  InitLevelUI(bool FromTheClient){
		dynamicFlag = false;
		pages.Clear();
		levelzhenfa.Clear();
		listZhenFaVO.Clear();
		leveldragglePanel.verticalScrollBar.scrollValue = 0;
		// Runs while listZhenFaVO is empty, so every material slot is hidden.
		UpdateZhenfaLevelUI();
		if(FromTheClient){
			transform.FindChild("1").gameObject.SetActive(true);
			transform.FindChild("2").gameObject.SetActive(false);
		}
		
		UIPanel uiP = levelUIGrid.parent.GetComponent<UIPanel>();
		// Put the clip panel back at its starting offset so the rebuilt list starts at the top.
		uiP.transform.localPosition = new Vector3(uiP.transform.localPosition.x, -50, uiP.transform.localPosition.z);
		uiP.clipRange = new Vector4(uiP.clipRange.x, -7.5f, uiP.clipRange.z, uiP.clipRange.w);
		
		SchoolInfoVO headerVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		
		// Exclude the formation currently in use and the one being upgraded.
		foreach(ZhenFaInfoVO vo in headerVO.zhenFaList.Values){
			if(headerVO.nowZhenFaId != vo.zhenFaId && currentVO.zhenFaId != vo.zhenFaId){
				levelzhenfa.Add(vo);				
			}
		}

		// Ascending by the configured pinZhi value, looked up through orderId.
		levelzhenfa.Sort(delegate(ZhenFaInfoVO zhenfa1, ZhenFaInfoVO zhenfa2) {
			ZhenFaData data1 = ZhenFaConfigData.getSelf().dataDic[zhenfa1.orderId];
			ZhenFaData data2 = ZhenFaConfigData.getSelf().dataDic[zhenfa2.orderId];
            return data1.pinZhi.CompareTo(data2.pinZhi);
        });
		
		ZhenFaData currZhenData = ZhenFaConfigData.getSelf().dataDic[currentVO.orderId];
		int count = 0;
		// Only the first twenty are built now; CurrentHead 5 marks the window as pages 0–4.
		if (levelzhenfa.Count > maxItem) {
			count = maxItem;
			CurrentHead = 5;
		}else {
			count = levelzhenfa.Count;
		}
		
		if(count == 0){
			transform.FindChild("LabelWu").gameObject.SetActive(true);
		}
		for (int i = 0; i < count; i++) {
			transform.FindChild("LabelWu").gameObject.SetActive(false);
			// Item i goes to page i/4, slot i%4: item 9 lands in zfLevelItem_2, Item1.
			Transform pageTrans = levelUIGrid.Find("zfLevelItem_" + Mathf.CeilToInt(i/4) );
			if(pageTrans == null){
				pageTrans = ((GameObject)Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
				pageTrans.parent = levelUIGrid;
				pageTrans.localScale = Vector3.one;
				pageTrans.name = "zfLevelItem_" + Mathf.CeilToInt(i/4);
				
				pages.AddLast(pageTrans);
				
			}
			Transform itemTrans = pageTrans.Find("Item" +  i % 4);
			
			InitLevelUIGrid(levelzhenfa[i],itemTrans);
			
		}
		
		
		UITools.SetUILabel(transform.FindChild("Label1"), headerVO.money.ToString());
		
		UITools.SetUILabel3(transform.FindChild("Label5"), currZhenData.name , currZhenData.pinZhi);
		UITools.SetUISprite2(transform.FindChild("Sprite (zhuangbei009)"),currZhenData.pinZhi);
		UITools.SetUILabel(transform.FindChild("Label2"), currentVO.zhenFaLv.ToString());
		
		// ZhenValue fills value while each even label's argument is evaluated, and the next line
		// reads it, so each pair of lines must stay in this order.
		string value = string.Empty;
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label2"), ZhenValue(currZhenData.zhenShouPlus, currentVO.zhenFaLv, ref value));
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label3"), value);
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label4"), ZhenValue(currZhenData.zhenZhongPlus, currentVO.zhenFaLv, ref value));
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label5"), value);
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label6"), ZhenValue(currZhenData.zhenWeiPlus, currentVO.zhenFaLv, ref value));
		UITools.SetUILabel(transform.FindChild("dangqiandengji/Label7"), value);
		
		// The same three attributes at the next level.
		UITools.SetUILabel(transform.FindChild("nextdengji/Label2"), ZhenValue(currZhenData.zhenShouPlus, currentVO.zhenFaLv + 1, ref value));
		UITools.SetUILabel(transform.FindChild("nextdengji/Label3"), value);
		UITools.SetUILabel(transform.FindChild("nextdengji/Label4"), ZhenValue(currZhenData.zhenZhongPlus, currentVO.zhenFaLv + 1, ref value));
		UITools.SetUILabel(transform.FindChild("nextdengji/Label5"), value);
		UITools.SetUILabel(transform.FindChild("nextdengji/Label6"), ZhenValue(currZhenData.zhenWeiPlus, currentVO.zhenFaLv + 1, ref value));
		UITools.SetUILabel(transform.FindChild("nextdengji/Label7"), value);
		
		UITools.SetUILabel(transform.FindChild("1/Label4"), GetLevelUpMoney(currZhenData.shenJia,currentVO.zhenFaLv).ToString());
		
		 
		 
		levelUIGrid.gameObject.GetComponent<UIGrid>().sortByCustom = new UIGrid.SortByCustom(sort);
		levelUIGrid.GetComponent<UIGrid>().Reposition();
		
		// Paging in Update is enabled only when the items exceed the twenty built here.
		if (levelzhenfa.Count > 20) {
			dynamicFlag = true;
		}
	}

	/// <summary>
	/// Binds vo to one item slot. The GUIItem keeps the VO for ClickBox, checkbox messages go to
	/// this object, and the box is ticked again if the VO is still selected, so selections survive
	/// page rebuilds.
	/// </summary>
	private void InitLevelUIGrid(ZhenFaInfoVO vo, Transform trans) {
		
        trans.GetComponent<GUIItem>().GameProperty = vo;
        for (int i = 0; i < trans.childCount; i++) {
           trans.GetChild(i).gameObject.SetActive(true);
        }
		trans.FindChild("Checkbox").GetComponent<UIButtonMessage>().target = gameObject;
		if (listZhenFaVO.Contains(vo)){
			trans.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;
		}
        trans.gameObject.SetActive(true);
		ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.orderId];
		
		UITools.SetUILabel3(trans.FindChild("Name"), data.name , data.pinZhi);
		UITools.SetUISprite2(trans.FindChild("Sprite (18)"),data.pinZhi);
		
		UITools.SetUILabel(trans.FindChild("Level"), vo.zhenFaLv.ToString());
		
		UITools.SetUITexture(trans.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
		UITools.SetUISprite(trans.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
		trans.FindChild("equipCao/Texture").localScale = new Vector3(90,90, 0);
		trans.FindChild("Type").gameObject.SetActive(false);
		trans.FindChild("Value").gameObject.SetActive(false);
    }


	/// <summary>
	/// shenjia holds two numbers separated by ';': a base and a per-level step. The cost is base +
	/// lv * step, rounded; "100;50" at level 3 gives 250. Fewer than two parts throws.
	/// </summary>
	private int GetLevelUpMoney(string shenjia, int lv){
		int count = 0;
		
		string[] datatmp = shenjia.Split(';');
		
		float bd1 = Convert.ToSingle(shenjia.Split(';')[0]);
        float bd2 = Convert.ToSingle(shenjia.Split(';')[1]);
		count = Mathf.RoundToInt(bd1 + lv * bd2);
		
		return count;
	}
	
	/// <summary>
	/// Fills the five material slots from listZhenFaVO in pick order and hides unused ones. It then
	/// shows the summed carried experience as a percentage of what the current level needs, capped
	/// at 60: with need 1000, carry 450 shows 45% and carry 800 shows 60%.
	/// </summary>
	private void UpdateZhenfaLevelUI(){
		float percent = 0;
		float carryExp = 0;
		float needExp = GetUpExp(currentVO);
		for( int i = 1; i <= 5; i++){
			int j = i-1;
			if(j < listZhenFaVO.Count){
				Transform slot = transform.FindChild("1/equipCao" + i);
				ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[listZhenFaVO[j].orderId];
				slot.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = true;
				slot.FindChild("Texture").GetComponent<UITexture>().enabled = true;
				UITools.SetUISprite(slot.FindChild("Sprite (MPXX0039)"), data.pinZhi);
				UITools.SetUITexture(slot.FindChild("Texture"), "Icons/icon/" + data.icon);
				carryExp += GetCarryExp(listZhenFaVO[j]);
			}else{
				Transform slot = transform.FindChild("1/equipCao" + i);
				slot.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = false;
				slot.FindChild("Texture").GetComponent<UITexture>().enabled = false;
			}
		}
		percent = carryExp/needExp;
		UITools.SetUILabel(transform.FindChild("1/Label3"),((percent > 0.6 )?60:(int)(percent * 100)) + "%");
	}
	
	/// <summary>
	/// Experience a formation gives when consumed: the base at level 1 plus growth for each extra
	/// level. Base 100, growth 20 and level 3 give 140.
	/// </summary>
	private float GetCarryExp(ZhenFaInfoVO vo){
		ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.orderId];
		float exp = (float)data.zhenFaXieDaiJingYan + (float)(vo.zhenFaLv -1) * (float)data.zhenFaXieDaiJingYanGrow;
		return exp;
	}
	/// <summary>
	/// Experience needed to leave the current level: base plus growth times level. Base 500, growth
	/// 100 and level 2 give 700.
	/// </summary>
	private float GetUpExp(ZhenFaInfoVO vo){
		ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.orderId];
		float exp = (float)data.zhenFaJingYan + (float)vo.zhenFaLv * (float)data.zhenFaJingYanGrow;
		return exp;
	}
    /// <summary>
    /// key has the form attribute:formula. The attribute config supplies the returned label and
    /// whether the value is a percent; for a percent, GetShenJia gets 100 as its third argument and
    /// '%' is appended to value.
    /// </summary>
    private string ZhenValue(string key, int lv,ref string value) {
		string[] keys = key.Split(':');
		ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().data[keys[0]];
		int per=1;
		if(data.isPer){
			per =100;
		}
        value = "+" + UITools.GetShenJia(keys[1], lv, per) + (data.isPer ? "%" : string.Empty);
        return data.show;
    }

    #region 刷新 Button
    /// <summary>
    /// 点击checkbox
    /// </summary>
    /// <param name="gameObj"></param>
    private void ClickBox(GameObject gameObj) {
        // The checkbox's parent is the item slot whose GUIItem was set in InitLevelUIGrid.
        ZhenFaInfoVO vo = (ZhenFaInfoVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
        bool b = gameObj.GetComponent<UICheckbox>().isChecked;
        if (listZhenFaVO.Contains(vo)) {
			listZhenFaVO.Remove(vo);
        }else {
        	// A sixth pick is refused: the checkbox is flipped back and the selection stays
        	// unchanged.
        	if (listZhenFaVO.Count == maxPage) {
        		gameObj.GetComponent<UICheckbox>().isChecked = !b;
            	return;
            }
			listZhenFaVO.Add(vo);
        }
		
		UpdateZhenfaLevelUI();
    }
	
	/// <summary>
	/// Unchecks the box in every item of every live page, then empties the selection and refreshes
	/// the slots.
	/// </summary>
	private void Cancel(){	
		for (int i=0; i < levelUIGrid.childCount; i++) {
			Transform pageTrans = levelUIGrid.GetChild(i);
			for (int j=0; j < pageTrans.childCount; j++) {
				pageTrans.GetChild(j).FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
			}
		}
		listZhenFaVO.Clear();
		UpdateZhenfaLevelUI();
	}
    #endregion
	
	#region 异常检查处理  
	/// <summary>
	/// Sends [orderId, zhenFaId, [[orderId, zhenFaId], ...]] for the target and each selected
	/// material; the loading overlay is left on here.
	/// </summary>
	private void ZhenfaLevelButton(){
		if(listZhenFaVO.Count == 0){
			SystemInfoControl.Instance.ShowInfo("亲，请先选择消耗的阵法!");
			return;
		}
		Loading.Instance.isLoading(true);
		List<object> list = new List<object>();
		list.Add(currentVO.orderId);
		list.Add(currentVO.zhenFaId);
				
		List<object> list1 = new List<object>();
		for(int i=0; i < listZhenFaVO.Count; i++){
			List<object> list2 = new List<object>();
			list2.Add(listZhenFaVO[i].orderId);
			list2.Add(listZhenFaVO[i].zhenFaId);
			list1.Add(list2);
		}
		list.Add(list1);
		
		
		NetFacade.GetInstance().SendNotification("ZHENFA_LEVELUP", list);
	}
	
	#endregion
	
	
	#region 消息处理
    /// <summary>
    /// Shows result panel 2 with a success or failure sprite. On success the labels read one level
    /// below currentVO.zhenFaLv and then that level; on failure both read the same level. currentVO
    /// is then replaced by the proxy's entry for the same zhenFaId, and the grid is rebuilt without
    /// switching back to panel 1.
    /// </summary>
    public void ZhenFaLevelCallBack(bool isSucceed) {
		transform.FindChild("1").gameObject.SetActive(false);
		transform.FindChild("2").gameObject.SetActive(true);
		if(isSucceed){
			transform.FindChild("2/Sprite").GetComponent<UISprite>().spriteName = "wuxue17";
			UITools.SetUILabel(transform.FindChild("2/Label7"), (currentVO.zhenFaLv-1).ToString());
			UITools.SetUILabel(transform.FindChild("2/Label8"), currentVO.zhenFaLv.ToString());
		}else{
			transform.FindChild("2/Sprite").GetComponent<UISprite>().spriteName = "wuxue12";
			UITools.SetUILabel(transform.FindChild("2/Label7"), currentVO.zhenFaLv.ToString());
			UITools.SetUILabel(transform.FindChild("2/Label8"), currentVO.zhenFaLv.ToString());
		}
		SchoolInfoVO headerVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		currentVO = headerVO.zhenFaList[currentVO.zhenFaId];
		// StartCoroutine runs delayDelete up to its first yield at once, so destroy calls for the
		// old pages are issued before InitLevelUI rebuilds the grid.
		StartCoroutine(delayDelete(0.05f));
		InitLevelUI(false);
		
	}
	#endregion
	
    #region 页面引导
	/// <summary>
	/// Switches from the result panel back to the selection panel.
	/// </summary>
	private void JiXuButton() {
		transform.FindChild("1").gameObject.SetActive(true);
		transform.FindChild("2").gameObject.SetActive(false);
	}
	#endregion
	
	#region 界面关闭
	/// <summary>
	/// Destroys the grid pages, hides this screen, shows the tab bar and the formation screen, and
	/// sends Show to the latter.
	/// </summary>
	private void Return(GameObject obj){
		// The destroy loop runs before the yield, so it completes even though deactivating this
		// object next stops the coroutine.
		StartCoroutine(delayDelete(0.05f));
        gameObject.SetActive(false);
		transform.parent.Find("Tab").gameObject.SetActive(true);
		transform.parent.Find("ZhenFa").gameObject.SetActive(true);
		transform.parent.Find("ZhenFa").gameObject.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Walks the children from the last index down, so removing a child never shifts the index of
	/// one not yet visited.
	/// </summary>
	System.Collections.IEnumerator delayDelete(float time)
	{
		int size = levelUIGrid.childCount;
		int i = size-1;
		while(i >= 0) {
			NGUITools.Destroy(levelUIGrid.GetChild(i).gameObject);
			i--;
		}
		yield return new WaitForSeconds(time);
	}
	
	#endregion

    static Comparison<ZhenFaInfoVO> oi;
    /// <summary>
    /// Compares by the integer after the first '_' in each name, so zfLevelItem_9 sorts before
    /// zfLevelItem_10. A name without '_' counts as -1 and sorts first; a non-numeric suffix
    /// throws.
    /// </summary>
    private int SortByName(Transform a, Transform b){
		string name1 = a.name;
		string[] StringList1 = name1.Split('_');
		int ret1 = -1;
		if (StringList1 != null && StringList1.Length > 1)
		{
			ret1 = Convert.ToInt32(StringList1[1]);
		}
		
		string name = b.name;
		string[] StringList = name.Split('_');
		int ret = -1;
		if (StringList != null && StringList.Length > 1)
		{
			ret = Convert.ToInt32(StringList[1]);
		}

		return ret1.CompareTo(ret);
	}





	/// <summary>
	/// Formations ticked as material, at most five, in the order they were picked.
	/// </summary>
	private List<ZhenFaInfoVO> listZhenFaVO = new List<ZhenFaInfoVO>(); // 界面中显示的VO对象

	/// <summary>
	/// Custom sort hook for UIGrid; sorts the list in place and returns the same list.
	/// </summary>
	private List<Transform> sort(ref List<Transform> tranforms) {
		tranforms.Sort(SortByName);
        return tranforms;
    }
}
