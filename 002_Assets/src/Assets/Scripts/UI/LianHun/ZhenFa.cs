/*
 * Shows the player's formation list in a vertically scrolling NGUI grid, four entries per row,
 * with a detail panel for the selected entry. Show reads the hero player proxy, orders the entries
 * with sort, builds at most five rows from the zfItem prefab through SetItem and selects the first
 * entry with SetPanel. When there are more than 20 entries, Update swaps rows in and out as the
 * scroll bar comes to rest near either end, so the grid always holds a five-row window over the
 * list. SetPanel records currentVo and selectTrans, which ShowLvUp, UseZhenFa and
 * UpdateSelectZhenFa then act on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.util;
using game.model.proxy;
using game.facade.net;

public class ZhenFa : MonoBehaviour
{
	/// <summary>
	/// Row transforms currently in the grid, in display order: rows added at the bottom go to the
	/// end and rows added at the top go to the front, so First and Last are the rows Update
	/// discards.
	/// </summary>
	private LinkedList<Transform> pages = new LinkedList<Transform>();
	private const int maxPage = 5;
	/// <summary>
	/// Entries shown at once, as five rows of four; a longer list turns on row recycling in Show.
	/// </summary>
	private const int maxItem = 20;
	/// <summary>
	/// Guard for a row swap: set to 2 when a swap starts and back to 1 when it ends.
	/// </summary>
	private int addFlag = 1;
	private UIGrid grid;
	private UIDraggablePanel dragglePanel;
	/// <summary>
	/// Set only when the list exceeds maxItem; while it is false, Update never touches the rows.
	/// </summary>
	private bool dynamicFlag;
	/// <summary>
	/// One past the index of the last row shown, so the window covers rows CurrentHead-5 to
	/// CurrentHead-1. It is 5 after Show and grows as the user scrolls down.
	/// </summary>
	private int CurrentHead;
	/// <summary>
	/// Scroll value from the last frame on which the panel had no momentum; a swap needs the
	/// current value to match it.
	/// </summary>
	private float perFrameScrollValue;

    public Transform uiGrid;
	
	private bool isInit;
	private ZhenFaInfoVO currentVo;
	private Transform selectTrans;
	private Transform nowZhenFaTrans;

    private List<ZhenFaInfoVO> zhenfaList = new List<ZhenFaInfoVO>();
    /// <summary>
    /// Set by Show once entries exist; Instance stays null until then.
    /// </summary>
    private static ZhenFa zf;

    public static ZhenFa Instance
    {
        get
        {
            return zf;
        }
    }

	void Update()
	{
		if(addFlag!=1) {
			return;
		}
		//动态加载
		if (dynamicFlag) {
			//当拖拽速度为0的时候，才去执行Reposition方法
			if (dragglePanel.currentMomentum.magnitude == 0) {
				float verticalValue = dragglePanel.verticalScrollBar.scrollValue;
				
				// Loads the next row down only when the bar rests above 0.74 and had the same
				// value on the previous idle frame, so a drag that is still settling does not
				// trigger it.
				if (verticalValue == perFrameScrollValue && verticalValue > 0.74f) {
					// CurrentHead is the next row to add. For example, with 30 entries and
					// CurrentHead 7, 28 < 30, so row 7 holds entries 28 and 29 and is filled by
					// the else branch.
					if (CurrentHead*4 < zhenfaList.Count && addFlag == 1) {
						addFlag = 2;
						Loading.Instance.isLoading(true);
						// The topmost row is destroyed at once, so the grid keeps five rows and
						// Reposition sees only live children.
						Transform needRecover = pages.First.Value;
						pages.RemoveFirst ();
						DestroyImmediate (needRecover.gameObject);
						needRecover = null;
						if ((CurrentHead + 1) * 4 < zhenfaList.Count) {
							for (int i = (CurrentHead)*4; i < (CurrentHead+1)*4; i++) {
								// i/4 is integer division, so CeilToInt gets a whole number and
								// every i in the loop maps to row CurrentHead; for example, i = 22
								// gives row 5.
								Transform itemTransform = uiGrid.Find ("ZhenFaItem_" + Mathf.CeilToInt(i/4));
								if (itemTransform == null) {
									itemTransform = ((GameObject)Instantiate (Resources.Load ("UI/Manoeuver/zfItem"))).transform;
									itemTransform.parent = uiGrid;
									itemTransform.localScale = Vector3.one;
									itemTransform.name =  "ZhenFaItem_" + Mathf.CeilToInt(i/4);
									pages.AddLast (itemTransform);
								}
								
								// The slot within the row is i % 4, which picks the matching Item
								// child of the prefab.
								Transform trans = itemTransform.Find ("Item" + i % 4 + "/ZhenFaItem");
								SetItem (zhenfaList[i], trans);
							}
						}else
						{
							for (int i = (CurrentHead)*4; i < zhenfaList.Count; i++) {
								Transform itemTransform = uiGrid.Find ("ZhenFaItem_" + Mathf.CeilToInt(i/4));
								if (itemTransform == null) {
									itemTransform = ((GameObject)Instantiate (Resources.Load ("UI/Manoeuver/zfItem"))).transform;
									itemTransform.parent = uiGrid;
									itemTransform.localScale = Vector3.one;
									itemTransform.name =  "ZhenFaItem_" + Mathf.CeilToInt(i/4);
									pages.AddLast (itemTransform);
								}
								
								Transform trans = itemTransform.Find ("Item" + i % 4 + "/ZhenFaItem");
								SetItem (zhenfaList[i], trans);
							}
						}
						CurrentHead++;
						grid.sortByCustom = new  UIGrid.SortByCustom(sortTrans); 
						//重排序,使标尺重排
						uiGrid.GetComponent<UIGrid> ().Reposition ();
						// Moving the bar back to 0.5 puts it between the two thresholds, so the
						// same resting position does not start another swap on the next frame.
						dragglePanel.verticalScrollBar.scrollValue = 0.5f;
						dragglePanel.UpdateScrollbars (true);
						Loading.Instance.isLoading(false);	
						addFlag=1;
					}
				}else if (verticalValue == perFrameScrollValue && verticalValue < 0.26f) 
				{
					// Scrolls up only while rows before the window exist; CurrentHead above 5
					// means row CurrentHead-6 was discarded earlier.
					if (CurrentHead > 5 && addFlag == 1) {
						addFlag = 2;
						Loading.Instance.isLoading(true);
						Transform needRecover = pages.Last.Value;
						pages.RemoveLast ();
						DestroyImmediate (needRecover.gameObject);
						needRecover = null;
						// Rebuilds row CurrentHead-6. For example, CurrentHead 7 drops row 6 and
						// rebuilds entries 4 to 7 as row 1, leaving rows 1 to 5.
						for (int i = (CurrentHead-5-1)*4; i < (CurrentHead-5)*4; i++) {
							Transform itemTransform = uiGrid.Find ("ZhenFaItem_" +  Mathf.CeilToInt(i/4));
							if (itemTransform == null) {
								itemTransform = ((GameObject)Instantiate (Resources.Load ("UI/Manoeuver/zfItem"))).transform;
								itemTransform.parent = uiGrid;
								itemTransform.localScale = Vector3.one;
								itemTransform.name =  "ZhenFaItem_" +  Mathf.CeilToInt(i/4);
								pages.AddFirst (itemTransform);
							}
							
							Transform trans = itemTransform.Find ("Item" + i % 4 + "/ZhenFaItem");
                            SetItem(zhenfaList[i], trans);
						}
						CurrentHead--;
						// A row added at the top is created last in the hierarchy; sorting by the
						// number in its name places it above the others.
						grid.sortByCustom = new  UIGrid.SortByCustom(sortTrans); 
						//重排序,使标尺重排
						uiGrid.GetComponent<UIGrid> ().Reposition ();
                        dragglePanel.verticalScrollBar.scrollValue = 0.5f;
						dragglePanel.UpdateScrollbars (true);
						Loading.Instance.isLoading(false);
						addFlag=1;
					}
				}
				
				// Recorded only on frames without momentum, so the check above compares the
				// current idle frame with the previous one.
				perFrameScrollValue = dragglePanel.verticalScrollBar.scrollValue;
				
			}
		}
	}

    void Show()
    {
		// Cleared first so Update does not recycle rows while the grid is rebuilt.
		dynamicFlag = false;
        SchoolInfoVO info = (SchoolInfoVO)(DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO)).Data;

        // With no formations, the sibling tab BuZhen is clicked instead and nothing else is set
        // up, Instance included.
        if (info.zhenFaList.Count == 0)
        {
            transform.parent.FindChild("Tab/BuZhen").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            return;
        }

        zf = this;
        pages.Clear();
        zhenfaList.Clear();
		// Removes every row left over from an earlier Show before new rows are built.
		ClearTrans();

		grid = uiGrid.GetComponent<UIGrid>();
		dragglePanel = transform.Find("Panel").GetComponent<UIDraggablePanel>();
		dragglePanel.verticalScrollBar.scrollValue = 0;
		zhenfaList = sort();
		int itemMaxNum = 0;
		if(zhenfaList.Count > maxItem){
			itemMaxNum = maxItem;
			// Needed only when rows are recycled: five rows are built, so the next row to add is
			// 5.
			CurrentHead = 5;
		}else{
			itemMaxNum = zhenfaList.Count;
		}
		for (int i = 0; i < itemMaxNum; i++) {
			// Entries 0 to 3 share row 0, entries 4 to 7 share row 1, and so on; each row is
			// created on its first entry.
			Transform itemTransform = uiGrid.Find("ZhenFaItem_"+ Mathf.CeilToInt(i/4));
			if (itemTransform == null) {
				itemTransform = ((GameObject)Instantiate(Resources.Load("UI/Manoeuver/zfItem"))).transform;
				itemTransform.parent = uiGrid;
				itemTransform.localScale = Vector3.one;
				itemTransform.name = "ZhenFaItem_" + Mathf.CeilToInt(i/4);
				//只需要将item添加到列表中即可
				pages.AddLast(itemTransform);
			}
			Transform trans = itemTransform.Find("Item" + i % 4 + "/ZhenFaItem");
            SetItem(zhenfaList[i], trans);
			
			// Selects the first entry, which is the equipped one when sort found it, so the detail
			// panel is filled.
			if(i==0){
				SetPanel (trans.gameObject);
			}
		}
		grid.sortByCustom = new  UIGrid.SortByCustom(sortTrans); 
		uiGrid.GetComponent<UIGrid>().Reposition();
		if(zhenfaList.Count>maxItem){
			dynamicFlag = true;
		}
    }

    /// <summary>
    /// Destroys every child of the grid, walking from the last index to the first.
    /// </summary>
    void ClearTrans()
	{
		int count = uiGrid.childCount;
		for (int a = count-1; a >=0; a--) {
			NGUITools.Destroy (uiGrid.GetChild(a).gameObject);
		}
    }

    /// <summary>
    /// Fills one slot from vo and its config entry keyed by orderId. It points the slot's button
    /// messages at this object and stores vo on GUIItem, where SetPanel reads it back.
    /// </summary>
    void SetItem(ZhenFaInfoVO vo, Transform trans)
    {
        SchoolInfoVO info = (SchoolInfoVO)(DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

		(trans.gameObject).SetActive (true);
		(trans.parent.transform.Find ("Sprite (wuxue15)").gameObject).SetActive (false);

        ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.orderId];       

		UIButtonMessage btnMessage = trans.GetComponent<UIButtonMessage>();
        btnMessage.target = this.gameObject;

		trans.GetComponent<GUIItem>().GameProperty = vo;

		UITools.SetUILabel3(trans.FindChild("Label1"), data.name, data.pinZhi);
		UITools.SetUISprite2(trans.FindChild("Sprite (18)"), data.pinZhi);

        UITools.SetUILabel(trans.FindChild("Label3"), vo.zhenFaLv.ToString());

        UITools.SetUISprite(trans.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
        UITools.SetUITexture(trans.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        trans.FindChild("equipCao/Texture").localScale = new Vector3(90f, 90f, 0f);
        ((trans.FindChild("Select")).GetComponent<UISprite>()).enabled = false;

        // Sprite (7) marks the equipped formation; its slot is remembered in nowZhenFaTrans so
        // UpdateSelectZhenFa can clear the mark later.
        if (!info.nowZhenFaId.Equals(vo.zhenFaId))
        {
            (trans.FindChild("Sprite (7)").GetComponent<UISprite>()).enabled = false;
        }
        else
        {
            (trans.FindChild("Sprite (7)").GetComponent<UISprite>()).enabled = true;
            nowZhenFaTrans = trans;
        }
    }

    /// <summary>
    /// Moves the selection highlight from selectTrans to gameObj and fills the detail labels for
    /// the entry stored on its GUIItem. It then shows ButtonUsed or ButtonUse, depending on whether
    /// that entry is the equipped formation.
    /// </summary>
    void SetPanel(GameObject gameObj)
    {
        SchoolInfoVO info = (SchoolInfoVO)(DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        if (selectTrans != null)
        {
            selectTrans.FindChild("Select").GetComponent<UISprite>().enabled = false;
        }
        gameObj.transform.FindChild("Select").GetComponent<UISprite>().enabled = true;

        ZhenFaInfoVO vo = (ZhenFaInfoVO)gameObj.GetComponent<GUIItem>().GameProperty;

        ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.orderId];

		UITools.SetUILabel3(transform.FindChild("LabeName"), data.name, data.pinZhi);
		UITools.SetUISprite2(transform.FindChild("Sprite (19)"), data.pinZhi);
        UITools.SetUILabel(transform.FindChild("Label1"), vo.zhenFaLv.ToString());

        UITools.SetUILabel(transform.FindChild("Desc"), data.desc);

        // ZhenValue returns the attribute name and writes the formatted amount into value, which
        // is reused for each of the three label pairs.
        string value = string.Empty;
        UITools.SetUILabel(transform.FindChild("Label2"), ZhenValue(data.zhenShouPlus, vo.zhenFaLv, ref value));
        UITools.SetUILabel(transform.FindChild("Label3"), value);
        UITools.SetUILabel(transform.FindChild("Label4"), ZhenValue(data.zhenZhongPlus, vo.zhenFaLv, ref value));
		UITools.SetUILabel(transform.FindChild("Label5"), value);
		UITools.SetUILabel(transform.FindChild("Label6"), ZhenValue(data.zhenWeiPlus, vo.zhenFaLv, ref value));
		UITools.SetUILabel(transform.FindChild("Label7"), value);

        if (info.nowZhenFaId.Equals(vo.zhenFaId))
        {
            transform.FindChild("ButtonUse/ButtonUsed").gameObject.SetActive(true);
            transform.FindChild("ButtonUse/ButtonUse").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("ButtonUse/ButtonUse").gameObject.SetActive(true);
            transform.FindChild("ButtonUse/ButtonUsed").gameObject.SetActive(false);
        }

        // ShowLvUp, UseZhenFa and UpdateSelectZhenFa act on these two fields.
        currentVo = vo;
        selectTrans = gameObj.transform;
    }

    /// <summary>
    /// Hides this view and the tab bar, shows the ZhenFaShenji sibling and sends its Show method
    /// the selected entry under the key vo.
    /// </summary>
    void ShowLvUp(GameObject obj)
    {
        gameObject.SetActive(false);
        transform.parent.Find("Tab").gameObject.SetActive(false);
        transform.parent.Find("ZhenFaShenji").gameObject.SetActive(true);
        Dictionary dic = new Dictionary();
        dic["vo"] = currentVo;
        transform.parent.Find("ZhenFaShenji").gameObject.SendMessage("Show", dic, SendMessageOptions.DontRequireReceiver);
	
	}

    /// <summary>
    /// key holds an attribute id and a value part separated by ':'. The id selects the attribute
    /// config; the value part, the level and a factor of 100 for percentage attributes go to
    /// UITools.GetShenJia. The amount gets a leading + and, for percentages, a trailing %. The
    /// attribute's display name is returned.
    /// </summary>
    string ZhenValue(string key, int lv, ref string value)
    {
        string[] strs = key.Split(':');
        ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().data[strs[0]];
        int k = 1;
        if (data.isPer)
        {
            k = 100;
        }
        value = "+" + UITools.GetShenJia(strs[1], lv, k) + (data.isPer ? "%" : string.Empty);
        return data.show;
    }

    /// <summary>
    /// Moves the equipped mark from nowZhenFaTrans to the selected slot, then refreshes the panel,
    /// which reads nowZhenFaId from the proxy again to pick the button. With nothing selected, it
    /// only shows the ButtonUsed state.
    /// </summary>
    public void UpdateSelectZhenFa()
    {
        if (nowZhenFaTrans != null)
        {
            nowZhenFaTrans.FindChild("Sprite (7)").GetComponent<UISprite>().enabled = false;
        }
        nowZhenFaTrans = selectTrans;

        if (selectTrans == null)
        {
            transform.FindChild("ButtonUse/ButtonUsed").gameObject.SetActive(true);
            transform.FindChild("ButtonUse/ButtonUse").gameObject.SetActive(false);
            return;
        }
        selectTrans.FindChild("Sprite (7)").GetComponent<UISprite>().enabled = true;
        SetPanel(selectTrans.gameObject);
    }

    /// <summary>
    /// Sends ZHENFA_ZHUANGBEI with the selected entry's orderId and zhenFaId and shows the loading
    /// overlay; nothing is sent before an entry is selected.
    /// </summary>
    void UseZhenFa(GameObject gameObj)
    {
        if (currentVo != null)
        {
            Loading.Instance.isLoading(true);
            NetFacade.GetInstance().SendNotification("ZHENFA_ZHUANGBEI", new List<object>() { currentVo.orderId, currentVo.zhenFaId });
        }
    }

    /// <summary>
    /// Copies the player's formations and moves the equipped one to index 0. It then orders the
    /// rest by descending pinZhi, then zhenFaLv, then orderId.
    /// </summary>
    private List<ZhenFaInfoVO> sort()
    {
        SchoolInfoVO info = (SchoolInfoVO)(DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        List<ZhenFaInfoVO> list = new List<ZhenFaInfoVO>(info.zhenFaList.Values);
        if (info.zhenFaList.ContainsKey(info.nowZhenFaId))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].zhenFaId == info.nowZhenFaId)
                {
                    ZhenFaInfoVO temp = list[i];
                    list.Remove(list[i]);
                    list.Insert(0, temp);
                    break;
                }
            }
        }
        // Starts at 1 so the entry moved to the front keeps its place. Each later entry that ranks
        // higher is swapped into j; for example, equal pinZhi with level 5 at j and level 8 at k
        // swaps them, so the level 8 entry comes first.
        for (int j = 1; j < list.Count; j++)
        {
            for (int k = j + 1; k < list.Count; k++)
            {
                ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[list[j].orderId];
                ZhenFaData dataj = ZhenFaConfigData.getSelf().dataDic[list[k].orderId];
                if (data.pinZhi < dataj.pinZhi)
                {
                    ZhenFaInfoVO temp = list[j];
                    list[j] = list[k];
                    list[k] = temp;
                }
                else if (data.pinZhi == dataj.pinZhi)
                {
                    if (list[j].zhenFaLv < list[k].zhenFaLv)
                    {
                        ZhenFaInfoVO temp = list[j];
                        list[j] = list[k];
                        list[k] = temp;
                    }
                    else if (list[j].zhenFaLv == list[k].zhenFaLv)
                    {
                        if (list[j].orderId < list[k].orderId)
                        {
                            ZhenFaInfoVO temp = list[j];
                            list[j] = list[k];
                            list[k] = temp;
                        }
                    }
                }
            }
        }

        return list;
    }
	
	//按名称排序
	private int SortByName(Transform a,Transform b) {  
		// Compares rows by the number after '_' in their names, so ZhenFaItem_10 sorts after
		// ZhenFaItem_9, not after ZhenFaItem_1 as in text order. A name without '_' counts as -1,
		// and a non-numeric suffix makes Convert.ToInt32 throw.
		string scriptA = a.name;  
		string[] scripts = scriptA.Split('_');
		int numA = -1;
		if(scripts!=null && scripts.Length>1){
			numA = Convert.ToInt32(scripts[1]);
		}
		string scriptB = b.name;  
		string[] scripts2 = scriptB.Split('_');
		int numB = -1;
		if(scripts2!=null && scripts2.Length>1){
			numB = Convert.ToInt32(scripts2[1]);
		}
		return numA.CompareTo(numB);  //升序
	}
	/// <summary>
	/// Given to UIGrid as sortByCustom before each Reposition; it sorts the list it receives in
	/// place and returns it.
	/// </summary>
	private List<Transform> sortTrans(ref List<Transform> tranforms){
		tranforms.Sort(SortByName);
		return tranforms;
	}
}
