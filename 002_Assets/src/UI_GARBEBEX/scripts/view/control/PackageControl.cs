/*
 * Shows the hero's bag as horizontal pages of four item slots, sorted by quality and then id, with
 * an optional item moved to the front. UpdateData with no arguments builds the sorted list and up
 * to five pages. With more than 20 goods, Update keeps a five-page window: each time the scroll
 * rests near one end, it destroys the page at the other end and builds the next one, tracked by
 * CurrentHead and the pages list. Resposition refills the shown pages in place after goods change.
 * The find and use buttons route through ShowTips, ItemUse and delayItemUse, which send the use
 * request or open a rename or gift popup.
 */
using UnityEngine;
using System.Collections;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade.data;
using game.util;
using System.Collections.Generic;
using System;
using game.facade;
using game.facade.net;
using game.log;
using PureMVC.Patterns;
using game.model.vo;

public class PackageControl:GUIControl
{
	private  UIDraggablePanel dragglePanel;
	private UIGrid grid;
	
	private static PackageControl pc;
	/// <summary>
	/// True when the bag holds more than maxItem goods. It switches Update from plain page counting
	/// to the sliding five-page window.
	/// </summary>
	private bool dynamicFlag=false;
	/// <summary>
	/// Total page count at four goods per page, rounded up: 30 goods give 8. It is shown after the
	/// slash in the page label.
	/// </summary>
	private int CurrentMaxCountPages;
	/// <summary>
	/// In window mode, the number of the next page to build at the right end. The window holds
	/// pages CurrentHead-5 to CurrentHead-1, so it starts at 5 with pages 0 to 4.
	/// </summary>
	private int CurrentHead;
    private List<GoodsVO> Goods;
	/// <summary>
	/// Scrollbar value from the previous frame. Update acts only when the current value equals it,
	/// which means the scroll has come to rest.
	/// </summary>
	private float perFrameScrollValue;
	/// <summary>
	/// Page transforms in display order; a window swap removes from one end and adds at the other.
	/// </summary>
	private LinkedList<Transform> pages=new LinkedList<Transform>();
	private int maxPage=5;
	/// <summary>
	/// Goods shown without windowing: five pages of four.
	/// </summary>
	private int maxItem=20;
    /// <summary>
    /// 1 means idle and 2 means a page swap is running; Update skips all work unless it is 1.
    /// </summary>
    private int addFlag = 1;//锁

	private bool PackageListHadInit=false;
	
	private UILabel page;
    //在这里选定挂对应遍历的表格prefb，
	public Transform uiGrid ;
	public GameObject tipsButton;
	
	public static PackageControl Instance
	{
		get {
			return pc;}
	}

    /// <summary>
    /// Goods id to move to the front. Below zero means take it from MainUICtroler, and only ids
    /// above zero are searched for.
    /// </summary>
    private int initGoodsVOId = -1;
    private GoodsVO initGoodsVO;

	/// <summary>
	/// The use button's parent, stored by ItemUse and read by delayItemUse.
	/// </summary>
	private GameObject tmpgameObj;
    /// <summary>
    /// Info node of the slot filled last by SetItem; delayCheck points the guide at its use button.
    /// </summary>
    private Transform checktrans;

	void OnDestroy()
	{
		// Resetting the shared id keeps the next opening of the bag from moving the same item to
		// the front.
		pc=null;
        MainUICtroler.instance.initGoodsVOId = -1;
	}

	private game.model.vo.goods.GoodsVO tempVO;

    /// <summary>
    /// Caches the scroll panel, grid and page label on the first call only, then builds the list
    /// and checks the guide step after 0.2 seconds.
    /// </summary>
    protected override void InitData ()
    {
        pc = this;

		if(dragglePanel==null)
		{
			dragglePanel=uiGrid.parent.GetComponent<UIDraggablePanel>();
			grid=uiGrid.GetComponent<UIGrid>();
			page=transform.Find("xingnangPanel/Pages").GetComponent<UILabel>();
			page.text="0/0";
		}

		SendMessage("InitUI",SendMessageOptions.DontRequireReceiver);
		UpdateData();

        StartCoroutine(delayCheck (0.2f));
	}

    /// <summary>
    /// An int argument selects the goods id to show first; any other argument opens the bag without
    /// reordering.
    /// </summary>
    private void InitAndData(object data)
    {
        if(data is int)
        {
            initGoodsVOId = (int)data;
            Debug.LogError("<<<<<<<<<<<.......  :"+(int)data);
        }

        InitData();
    }

    /// <summary>
    /// Moves the first goods with the chosen id to index 0, so it lands in the first slot of page
    /// 1. Nothing moves if Goods is null or no id above zero was set.
    /// </summary>
    private void getGoodsVO()
    {
        if (initGoodsVOId < 0)
        {
            initGoodsVOId = MainUICtroler.instance.initGoodsVOId;
        }

        if (Goods != null && initGoodsVOId > 0)
        {
            foreach (GoodsVO vo in Goods)
            {
                if (vo.id == initGoodsVOId)
                {
                    initGoodsVO = vo;
                    break;
                }
            }

            // initGoodsVO keeps its value across calls, so the Contains check makes the move
            // depend on that goods still being in the current list.
            if (initGoodsVO != null && Goods.Contains(initGoodsVO))
            {
                Goods.Remove(initGoodsVO);
                Goods.Insert(0, initGoodsVO);
            }
        }
    }
	
	/// <summary>
	/// Page swaps and label updates run only when the panel has no momentum and the scroll value is
	/// unchanged since the last frame.
	/// </summary>
	void Update()
	{
        if (addFlag != 1)
        {
            return;
        }
        if (dynamicFlag)
        {
            if (dragglePanel.currentMomentum.magnitude == 0.0f)
            {
                float currentValue = dragglePanel.horizontalScrollBar.scrollValue;

                // Resting past 0.74 means the right end of the window is in view. A swap follows
                // only if goods remain beyond page CurrentHead-1.
                if (currentValue == perFrameScrollValue && currentValue > 0.74f)
                {
                    if (CurrentHead * 4 < Goods.Count && addFlag == 1)
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);
                        // Dropping the leftmost page keeps five pages in the grid.
                        Transform t1 = pages.First.Value;
                        pages.RemoveFirst();
                        DestroyImmediate(t1.gameObject);
                        t1 = null;

                        int sP;
                        Transform t11;
                        // The next page is filled with four goods when it has them; the else
                        // branch fills only the remaining ones. With 30 goods and CurrentHead 5,
                        // pages 5 and 6 take goods 20-23 and 24-27. Page 7 then takes goods 28-29,
                        // after which 8*4 is not below 30 and swapping stops.
                        if ((CurrentHead + 1) * 4 < Goods.Count)
                        {
                            for (sP = CurrentHead * 4; sP < (CurrentHead + 1) * 4; sP++)
                            {
                                CurrentMaxCountPages = (Goods.Count - 1) / 4 + 1;
                                // sP / 4 is integer division, so the page number is already
                                // floored: goods 21 goes to PackageListitem_5, slot 1.
                                t1 = uiGrid.Find("PackageListitem_" + Mathf.CeilToInt(sP / 4));
                                if (t1 == null)
                                {
                                    t1 = ((GameObject)Instantiate(Resources.Load("UI/Package/PackageListitem"))).transform;
                                    t1.parent = uiGrid;
                                    t1.localPosition = new Vector3(0, 0, -10);
                                    t1.localScale = Vector3.one;
                                    t1.name = "PackageListitem_" + Mathf.CeilToInt(sP / 4);
                                    pages.AddLast(t1);
                                }
                                t11 = t1.Find("PackageAboutUI_" + (sP) % 4);
                                SetItem(Goods[sP], t11);
                            }
                        }
                        else
                        {
                            for (sP = CurrentHead * 4; sP < Goods.Count; sP++)
                            {
                                CurrentMaxCountPages = (Goods.Count - 1) / 4 + 1;
                                t1 = uiGrid.Find("PackageListitem_" + Mathf.CeilToInt(sP / 4));
                                if (t1 == null)
                                {
                                    t1 = ((GameObject)Instantiate(Resources.Load("UI/Package/PackageListitem"))).transform;
                                    t1.parent = uiGrid;
                                    t1.localPosition = new Vector3(0, 0, -10);
                                    t1.localScale = Vector3.one;
                                    t1.name = "PackageListitem_" + Mathf.CeilToInt(sP / 4);
                                    pages.AddLast(t1);
                                }
                                t11 = t1.Find("PackageAboutUI_" + (sP) % 4);
                                SetItem(Goods[sP], t11);
                            }
                        }

                        CurrentHead++;
                        SetDrag();
                        // Setting the scrollbar to 0.5 moves the view back to the middle page, so
                        // the next swap needs a new scroll to an end.
                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                        dragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                else if (currentValue == perFrameScrollValue && currentValue < 0.26f && CurrentHead > 5 && addFlag == 1)
                {
                    addFlag = 2;
                    Loading.Instance.isLoading(true);
                    Transform t1 = pages.Last.Value;
                    pages.RemoveLast();
                    DestroyImmediate(t1.gameObject);
                    t1 = null;

                    int sP;
                    Transform t11;
                    for (sP = (CurrentHead - 5 - 1) * 4; sP < (CurrentHead - 5) * 4; sP++)
                    {
                        CurrentMaxCountPages = (Goods.Count - 1) / 4 + 1;
                        t1 = uiGrid.Find("PackageListitem_" + Mathf.CeilToInt(sP / 4));
                        if (t1 == null)
                        {
                            t1 = ((GameObject)Instantiate(Resources.Load("UI/Package/PackageListitem"))).transform;
                            t1.parent = uiGrid;
                            t1.localPosition = new Vector3(0, 0, -10);
                            t1.localScale = Vector3.one;
                            t1.name = "PackageListitem_" + Mathf.CeilToInt(sP / 4);
                            pages.AddFirst(t1);
                        }
                        t11 = t1.Find("PackageAboutUI_" + (sP) % 4);
                        SetItem(Goods[sP], t11);
                    }

                    CurrentHead--;
                    SetDrag();
                    dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                    dragglePanel.UpdateScrollbars(true);
                    Loading.Instance.isLoading(false);
                    addFlag = 1;
                }

                if (currentValue == perFrameScrollValue)
                {
                    // Across five pages the scroll value maps to page offsets 0-4 in steps of
                    // 0.25. For example, CurrentHead 7 and scroll 0.5 give offset 2 and label page
                    // 5.
                    float step = 0.25f;
                    float percent = dragglePanel.horizontalScrollBar.scrollValue / step;
                    int index = Mathf.RoundToInt(percent);

                    page.text = (CurrentHead - 5 + 1 + index).ToString() + "/" + CurrentMaxCountPages.ToString();
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            if (pages.Count == 0)
            {
                return;
            }

            if (dragglePanel.currentMomentum.magnitude == 0.0f)
            {
                float currentValue = dragglePanel.horizontalScrollBar.scrollValue;
                if (currentValue == perFrameScrollValue)
                {
                    // Without windowing the scroll value spans all pages: three pages at 0.5 round
                    // to index 1, shown as page 2.
                    int index = Mathf.RoundToInt((pages.Count - 1) * currentValue);
                    page.text = (index + 1).ToString() + "/" + CurrentMaxCountPages.ToString();
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
	}

	/// <summary>
	/// With no arguments this rebuilds the list from the hero info proxy. A dictionary or a single
	/// GoodsVO argument instead refills the visible pages through Resposition.
	/// </summary>
	public override void UpdateData (params object[] v)
	{
        if (v.Length == 0)
        {
            SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            Goods = new List<GoodsVO>();
            // With an empty bag no pages are built and the label keeps its previous text.
            if (info.goodsList.Count > 0)
            {
                //将背包数据第一赋进goodsVO里面，若干次，根据情况取goodslist长度
                foreach (KeyValuePair<int, GoodsVO> kv in info.goodsList)
                {
                    Goods.Add(kv.Value);
                }
                // Sorts higher quality first; equal quality falls back to higher id first.
                Goods.Sort(delegate(GoodsVO Goods1, GoodsVO Goods2)
                {
                    GoodsData _goodsdata1 = GoodsConfigData.getSelf().getGoodsData(Goods1.id);
                    GoodsData _goodsdata2 = GoodsConfigData.getSelf().getGoodsData(Goods2.id);
                    if (_goodsdata2.quality.CompareTo(_goodsdata1.quality) == 0)
                    {
                        return Goods2.id.CompareTo(Goods1.id);
                    }
                    else
                    {
                        return _goodsdata2.quality.CompareTo(_goodsdata1.quality);
                    }
                });
                
                // Runs after the sort so the chosen goods stays at index 0.
                getGoodsVO();
                int k = 0;
                // Above 20 goods, only the first 20 get slots and the window starts at CurrentHead
                // 5. The page count rounds up: 21 goods give 21/4+1 = 6 pages, and 20 give 5.
                if (Goods.Count > maxItem)
                {
                    k = maxItem;
                    if (Goods.Count % 4 != 0 || Goods.Count == 0)
                    {
                        CurrentMaxCountPages = (Goods.Count) / 4 + 1;
                    }
                    else
                    {
                        CurrentMaxCountPages = (Goods.Count) / 4;
                    }
                    CurrentHead = 5;
                }
                else
                {
                    k = Goods.Count;
                    if (Goods.Count % 4 != 0 || Goods.Count == 0)
                    {
                        CurrentMaxCountPages = (Goods.Count) / 4 + 1;
                    }
                    else
                    {
                        CurrentMaxCountPages = (Goods.Count) / 4;
                    }
                }

                for (int i = 0; i < k; i++)
                {
                    // Pages already under the grid are found by name and refilled rather than
                    // created again.
                    Transform obj = uiGrid.Find("PackageListitem_" + Mathf.CeilToInt(i / 4));
                    if (obj == null)
                    {
                        obj = ((GameObject)Instantiate(Resources.Load("UI/Package/PackageListitem"))).transform;
                        obj.parent = uiGrid;
                        obj.localPosition = new Vector3(0, 0, -10);
                        obj.localScale = Vector3.one;
                        obj.name = "PackageListitem_" + Mathf.CeilToInt(i / 4);
                        pages.AddLast(obj);
                    }
                    Transform temp = obj.Find("PackageAboutUI_" + i % 4);
                    SetItem(Goods[i], temp);
                }

                // The custom sort places pages by their numeric suffix.
                grid.sortByCustom = sort;
                uiGrid.GetComponent<UIGrid>().repositionNow = true;

                page.text = "1/" + CurrentMaxCountPages.ToString();

                if (Goods.Count > maxItem)
                {
                    dynamicFlag = true;
                }
            }
        }
        else if(v[0] is Dictionary<int,GoodsVO>)
        {
            Resposition();

        }
        else if (v[0] is GoodsVO)
        {
            Resposition();
        }
	}

    //物品使用后
    private void Resposition()
    {
        int minIndex = int.MaxValue;
        for(int i=0;i<uiGrid.childCount;i++)
        {
            // Every grid child must be named with an underscore followed by a number, as
            // SortByName also expects.
            int index=Convert.ToInt32(uiGrid.GetChild(i).name.Split('_')[1]);
            if(index<minIndex)
            {
                minIndex=index;
            }
        }

        // An empty grid has no position to keep, so a full rebuild runs.
        if (minIndex == int.MaxValue)
        {
            UpdateData();
            return;
        }

        Transform obj=uiGrid.Find("PackageListitem_"+minIndex);
        Transform haveUI = obj.Find("PackageAboutUI_0");

        GoodsVO _firstVO = (GoodsVO)haveUI.GetComponent<GUIItem>().GameProperty;
        // The first goods' index is taken from the list before it is rebuilt and reused as the
        // start position in the new list. If that goods is not found, filling starts at 0.
        int GoodLength = 0;
        
        if (Goods.Contains(_firstVO))
        {
            GoodLength = Goods.IndexOf(_firstVO);
        }

        SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        Goods.Clear();
        foreach (KeyValuePair<int, GoodsVO> kv in info.goodsList)
        {
            Goods.Add(kv.Value);
        }

        Goods.Sort(delegate(GoodsVO Goods1, GoodsVO Goods2)
        {
            GoodsData _goodsdata1 = GoodsConfigData.getSelf().getGoodsData(Goods1.id);
            GoodsData _goodsdata2 = GoodsConfigData.getSelf().getGoodsData(Goods2.id);
            if (_goodsdata2.quality.CompareTo(_goodsdata1.quality) == 0)
            {
                return Goods2.id.CompareTo(Goods1.id);
            }
            else
            {
                return _goodsdata2.quality.CompareTo(_goodsdata1.quality);
            }
        });

        getGoodsVO();

        int tempCountPages = 0;

        // Both branches use the same round-up rule: 22 goods give 6 pages, and 24 also give 6.
        if (Goods.Count > maxItem)
        {
            if (Goods.Count % 4 != 0 || Goods.Count == 0)
            {
                tempCountPages = (Goods.Count) / 4 + 1;
            }
            else
            {
                tempCountPages = (Goods.Count) / 4;
            }
        }
        else
        {
            if (Goods.Count % 4 != 0 || Goods.Count == 0)
            {
                tempCountPages = (Goods.Count) / 4 + 1;
            }
            else
            {
                tempCountPages = (Goods.Count) / 4;
            }
        }

        // At most five pages are refilled. Below five, the larger of the old and new counts is
        // used, so a page that lost its goods is cleared.
        int loopCount = 0;
        if (CurrentMaxCountPages >= 5)
        {
            loopCount = 5;
        }
        else if (CurrentMaxCountPages > tempCountPages)
        {
            loopCount = CurrentMaxCountPages;
        }
        else
        {
            loopCount = tempCountPages;
        }

        for (int i = 0; i < loopCount; i++)
        {
            obj = uiGrid.Find("PackageListitem_" + (minIndex + i));
            if (obj == null)
            {
                obj = ((GameObject)Instantiate(Resources.Load("UI/Package/PackageListitem"))).transform;
                obj.parent = uiGrid;
                obj.localPosition = new Vector3(0, 0, -10);
                obj.localScale = Vector3.one;
                obj.name = "PackageListitem_" + (minIndex + i);
                pages.AddLast(obj);
            }
            grid.sortByCustom = sort;
            uiGrid.GetComponent<UIGrid>().repositionNow = true;

            for (int j = 0; j < 4; j++)
            {
                haveUI = obj.Find("PackageAboutUI_" + j % 4);
                // Slots past the end of Goods are shown empty, with the background on and the info
                // node hidden.
                if (GoodLength < Goods.Count)
                {
                    SetItem(Goods[GoodLength], haveUI);
                    GoodLength++;
                }
                else
                {
                    haveUI.FindChild("BgTexture").gameObject.SetActive(true);
                    haveUI.FindChild("info").gameObject.SetActive(false);
                }
            }
        }

        // Page number currently shown, read back from the label text.
        int pageCount = Convert.ToInt32(page.text.Split('/')[0]);
        // Growing from 5 to 6 pages, which means more than 20 goods, switches on window mode with
        // CurrentHead 5.
        if (CurrentMaxCountPages==5 && tempCountPages==6)
        {
            CurrentMaxCountPages = tempCountPages;
            CurrentHead = 5;
            dynamicFlag = true;
        }
        // Shrinking from 6 to 5 pages leaves window mode, unless the label shows page 6.
        if (CurrentMaxCountPages == 6 && tempCountPages == 5 && pageCount!= CurrentMaxCountPages)
        {
            CurrentMaxCountPages = tempCountPages;
            dynamicFlag = false;
        }
        // Otherwise the total is only raised here; other shrinks keep the old total.
        if (tempCountPages > CurrentMaxCountPages)
        {
            CurrentMaxCountPages = tempCountPages;
        }

        StartCoroutine(delayCheck(0.2f));
    }

	/// <summary>
	/// Stores the goods in the slot's GUIItem, which ShowTips, Resposition and delayItemUse read
	/// back. It also hides the empty background and fills the info node.
	/// </summary>
	private void SetItem(GoodsVO vo,Transform child)
	{
		child.GetComponent<GUIItem>().GameProperty=vo;
		child.Find ("BgTexture").gameObject.SetActive(false);

        GoodsData gData=GoodsConfigData.getSelf().getGoodsData(vo.id);
        Transform info = child.Find ("info");
        
        info.gameObject.SetActive(true);
        
        this.checktrans = info;

        UIButtonMessage u = info.FindChild("ButtoUseing").GetComponent<UIButtonMessage>();
        
        u.target=gameObject;
        
        // Goods with rightUse 0 get no use button; for other goods, clicking it calls ItemUse on
        // this object.
        if(gData.rightUse==0)
        {
            info.FindChild("ButtoUseing").gameObject.SetActive(false);
        }
        else
        {
            info.FindChild("ButtoUseing").gameObject.SetActive(true);

            UIButtonMessage ubmessage =info.FindChild("ButtoUseing").GetComponent<UIButtonMessage>();
            ubmessage.functionName="ItemUse";
        }

        UIButtonMessage ufind = info.FindChild("equipCao/ButtonFind").GetComponent<UIButtonMessage>();
        // The find button gets a message component if it has none, and its click calls ShowTips on
        // this object.
        if (ufind == null)
        {
            ufind = info.FindChild("equipCao/ButtonFind").gameObject.AddComponent<UIButtonMessage>();
        }
        ufind.target = gameObject;
        ufind.functionName = "ShowTips";

        UITools.SetUILabel3(info.FindChild("LabelName"),gData.name,gData.quality);
        UITools.SetUILabel(info.FindChild("LabelNumber2"), vo.num.ToString());
        UITools.SetUILabel(info.FindChild("Label1"), gData.gaiShu);
        UITools.SetUITexture(info.FindChild("equipCao/Texture"), "Icons/icon/" + gData.icon2);
        UITools.SetUISprite(info.FindChild("equipCao/Sprite (MPXX0039)"), gData.quality);
	}

	//SoatByName等主要作用是确保在drag时正确地取到panel后的物品名
	private int SortByName(Transform a, Transform b)
	{
        string aName = a.name;
        string[] aStrArray=aName.Split('_');
        int a_num = -1;
        if(aStrArray!=null&&aStrArray.Length>1)
        {
            a_num = Convert.ToInt32(aStrArray[1]);
        }
        
        string bName = b.name;
        string[] bStrArray=bName.Split('_');
        int b_num = -1;
        if(bStrArray!=null&&bStrArray.Length>1)
        {
            b_num = Convert.ToInt32(bStrArray[1]);
        }

		return a_num.CompareTo(b_num);
	}
	
	/// <summary>
	/// Sorts the given list in place and returns it, in the form the grid's custom sort hook takes.
	/// </summary>
	private List<Transform> sort(ref List<Transform> tranforms)
	{
		tranforms.Sort (SortByName);
		
		return tranforms;
	}

    /// <summary>
    /// Runs after a window swap. It stops any active spring motion, restores the panel's x offset,
    /// moves the clip center by the opposite amount and lays the pages out again in numeric order.
    /// </summary>
    private void SetDrag()
    {
        SpringPanel sg=uiGrid.parent.GetComponent<SpringPanel>();
        if(sg!=null&&sg.enabled)
        {
            sg.enabled=false;
        }

        UIGrid uigrid = uiGrid.GetComponent<UIGrid>();
        UIPanel panel = uigrid.transform.parent.GetComponent<UIPanel>();
        Vector3 localpos = panel.transform.localPosition;
        panel.transform.localPosition = new Vector3(-2.67f, localpos.y, localpos.z);
        Vector4 borders = panel.clipRange;
        panel.clipRange = new Vector4(2.67f, borders.y, borders.z, borders.w);

        grid.sortByCustom = sort;
        uiGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// After the delay, if guide step 24 is waiting and no guide is shown, the guide points at the
    /// use button of the last slot filled by SetItem.
    /// </summary>
    private System.Collections.IEnumerator delayCheck(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Debug.LogError("PackageControl   Check   Guide  :  "+GuideManager.NowIndex);
        if (!GuideManager.isShow && GuideManager.NowIndex == 24)
        {
            GuideManager.Instance.showGuide(24, checktrans.Find("ButtoUseing").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-357.8267f, -14.687851f, 0));
        }
    }

    /// <summary>
    /// Reads the GUIItem from the parent of the stored info node, which is the slot, and decides
    /// how to use its goods.
    /// </summary>
    private System.Collections.IEnumerator delayItemUse(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        GUIItem vo = tmpgameObj.transform.parent.GetComponent<GUIItem>();
        Debug.Log("----->>>" + vo);
        Dictionary sData=new Dictionary();
        // When tempVO is set, this sends the use request for it, clears it and fires the tips
        // button's OnClick with ChangeUI.
        if (vo == null && tempVO!=null)
        {
            Loading.Instance.isLoading(true);
            sData["id"] = tempVO.id;
            sData["loc"] = tempVO.loc;
            NetFacade.GetInstance().SendNotification("USE_GOODS_C", sData);
            tempVO = null;
            UIButtonMessage buttonMsg = tipsButton.GetComponent<UIButtonMessage>();
            buttonMsg.functionName = "ChangeUI";
            buttonMsg.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        else if (vo != null && tempVO == null)
        {
            GoodsVO vo2 = (GoodsVO)vo.GameProperty;

            GoodsData gd = GoodsConfigData.getSelf().getGoodsData(((GoodsVO)vo.GameProperty).id);
            sData["id"] = ((GoodsVO)vo.GameProperty).id;
            sData["loc"] = ((GoodsVO)vo.GameProperty).loc;
            // Rename items open the rename popup. Type 3 opens the gift panel with getGift as its
            // callback. Other goods are used directly, and the reward tip is flagged to show.
            if (gd.classPath == "item.ChangeName")
            {
                TanChuKuangControl.Instance.Show(TanChuKuangType.ChangeName, sData);
            }
            else if (gd.type == 3)
            {
                GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.LingQu), gd.effect1, new object[] { sData }, getGift);
                GiftBagControl.Instance.show();
            }
            else
            {
                Loading.Instance.isLoading(true);
                NetFacade.GetInstance().SendNotification("USE_GOODS_C", sData);
                GetGoodsTips.Instance.show_flag = true;
            }
        }
    }


    /// <summary>
    /// gameObj is the use button; its parent is the info node, one level below the slot that holds
    /// the GUIItem. The use itself runs 0.2 seconds later in delayItemUse.
    /// </summary>
    private void ItemUse(GameObject gameObj)
    {
        tmpgameObj = gameObj.transform.parent.gameObject;
        StartCoroutine(delayItemUse(0.2f));
    }

    /// <summary>
    /// Called from the find button, which sits three levels below the slot (ButtonFind, equipCao,
    /// info). When the clicked object has no GUIItem, the method walks up to the slot.
    /// </summary>
    private void ShowTips(GameObject gameObj)
    {
        Log.log(new object[]
		{
			string.Empty+gameObj.name
		});
        Transform trans;
        GUIItem item = gameObj.GetComponent<GUIItem>();
        if (item == null)
        {
            item = gameObj.transform.parent.parent.parent.GetComponent<GUIItem>();
            trans = gameObj.transform.parent.parent.parent;
        }
        else
        {
            trans = gameObj.transform;
        }
        if (item == null)
        {
            return;
        }


        GoodsVO vo = (GoodsVO)item.GameProperty;
        GoodsData gd = GoodsConfigData.getSelf().getGoodsData(vo.id);
        // Goods that cannot be used get a close-only tips button. Usable goods get a use button
        // that passes the slot's use button to GoodsUse, which routes into ItemUse.
        if (gd.rightUse == 0)
        {
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin), null, null);
        }
        else
        {
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.ShiYong), new object[] { trans.transform.FindChild("info/ButtoUseing").gameObject }, GoodsUse);
        }
        Tips.ShowTips(TipsBigType.WuPin, new object[] { vo });
    }

    /// <summary>
    /// v[0] is the id and loc dictionary that delayItemUse passed to the gift panel.
    /// </summary>
    private void getGift(params object[] v)
    {
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("USE_GOODS_C", v[0]);
    }


    /// <summary>
    /// Callback from the tips use button; v[0] is the slot's use button, as ItemUse expects.
    /// </summary>
    private void GoodsUse(params object[] v)
    {
        ItemUse((GameObject)v[0]);
    }
}
