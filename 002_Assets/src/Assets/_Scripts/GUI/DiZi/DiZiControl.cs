/*
 * Shows two side-scrolling, paged lists on one screen: the dizi roster from SchoolInfoVO.diZiList
 * and the hunpo list from SchoolInfoVO.hunPoList, each page a prefab of four slots whose name ends
 * in its page number. The first showing of a list starts a coroutine that clears its grid, sorts
 * the entries and fills the pages. Lists longer than 20 keep a five-page window, which Update
 * slides one page at a time when the panel rests near an edge. Slot buttons call back into
 * ChangePanel, ChuanGong, TuPo and ZhaoMu; GetDiZi and UpdatePanel refresh the slot remembered in
 * HunPoObj after a server reply.
 */
using game.model.proxy;
using game.util;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.facade.data;
using game.model.vo.HeroPlayer;
using System;
using game.facade;

/// <summary>
/// Expects children at the paths Panel, PanelHunPo, Pages, HunpoPages, Tab and DiZiTuPoUI; every
/// lookup below finds them by these string paths, so renaming one in the prefab breaks the matching
/// Find.
/// </summary>
public class DiZiControl : GUIControl 
{
    /// <summary>
    /// Five pages of four slots: maxCountOfDiZi is 5 * 4, and it is both the roster size above
    /// which sliding mode starts and the number of entries built at first in that mode. Update's
    /// sliding code uses the literals 5 and 4 rather than these constants, so changing them alone
    /// changes only the initial build.
    /// </summary>
    private const int maxCountOfPage = 5;
    private const int maxCountOfDiZi = 20;
    /// <summary>
    /// Same window sizes for the hunpo list, read only by delayInitHunPo; Update's hunpo branch
    /// uses the literals 5 and 4 itself.
    /// </summary>
    private const int hunpoMaxCountOfPage = 5;
    private const int hunpoMaxCountOfDiZi = 20;
	private UIDraggablePanel dragglePanel;
    private GameObject HunPoObj;
    
    /// <summary>
    /// Set when the roster holds more than maxCountOfDiZi entries; Update then slides the page
    /// window instead of only reporting the page under the view.
    /// </summary>
    private bool dynamicFlag = false;
    /// <summary>
    /// Total page count shown after the slash in non-sliding mode; in sliding mode it is set to 5,
    /// and Update computes the real total itself.
    /// </summary>
    private int CurrentMaxCountPages;
    /// <summary>
    /// Sliding mode only: index of the page just past the last loaded one. It starts at 5 with
    /// pages 0 to 4 loaded, so the loaded pages are CurrentHead - 5 through CurrentHead - 1.
    /// </summary>
    private int CurrentHead;

    /// <summary>
    /// Loaded page transforms in display order; sliding forward drops the first and appends,
    /// sliding back drops the last and prepends.
    /// </summary>
    private LinkedList<Transform> pages = new LinkedList<Transform>();

    /// <summary>
    /// Sorted roster built by delayInitDiZi; entry i is shown on page i / 4 in slot i % 4, and that
    /// i is stored on the slot's ItemData.
    /// </summary>
    private List<HeroPlayerInfoVO> heros;
    UIGrid grid;

    private UILabel page;
    private UIDraggablePanel dragglePanelHunPo;
    /// <summary>
    /// Mirrors diziListHadInit for the hunpo list: false until delayInitHunPo finishes, and cleared
    /// by GetDiZi and UpdatePanel to force a rebuild.
    /// </summary>
    private bool hunpoListHadInit = false;
    private bool hunpoDynamicFlag = false;
    private int hunpoCurrentMaxCountPages;
    private int hunpoCurrentHead;
    private List<HunPoInfoVO> hunpoHeros;
    private UIGrid hunpoGrid;
    /// <summary>
    /// Scroll value seen on the previous frame; the hunpo branch of Update only acts when the
    /// current value matches it, that is, after the panel has stopped moving for a full frame.
    /// </summary>
    private float hunpoPerFrameScrollValue;
    private UILabel hunpoPage;
    private LinkedList<Transform> hunpoPages = new LinkedList<Transform>();
    /// <summary>
    /// Same meaning as addFlag, for the hunpo list; either flag at 2 makes Update skip both lists.
    /// </summary>
    private int hunpoAddFlag = 1;

    /// <summary>
    /// Name of the tab last handled by Tab; null at start, so the first click always switches.
    /// </summary>
    private string select;
    /// <summary>
    /// Button payload saved by ChangePanel and read by delayChangePanel when it resumes; a later
    /// click before then replaces it.
    /// </summary>
    private game.util.Dictionary tmpgameObj;

    /// <summary>
    /// Set by Awake; with more than one instance, the most recent Awake wins.
    /// </summary>
    private static DiZiControl dzc = null;
    public static DiZiControl Instance
    {
        get
        {
            return dzc;
        }
    }
    
	/// <summary>
	/// Registers the instance and caches the two scroll panels, grids and page labels once; the
	/// null check keeps a repeated Awake from looking them up again.
	/// </summary>
	void Awake()
	{
		DiZiControl.dzc = this;
        if (dragglePanel == null)
        {
            //弟子属性
            dragglePanel = this.transform.Find("Panel").GetComponent<UIDraggablePanel>();
            //弟子魂魄
            dragglePanelHunPo = this.transform.Find("PanelHunPo").GetComponent<UIDraggablePanel>();


            grid = this.transform.Find("Panel/DiZiList").GetComponent<UIGrid>();
            hunpoGrid = this.transform.Find("PanelHunPo/DiZiList").GetComponent<UIGrid>();
            page = this.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
            hunpoPage = this.transform.Find("HunpoPages").GetComponent<UILabel>();
            hunpoPage.text = "0/0";
        }
	}
    /// <summary>
    /// False until delayInitDiZi has built the roster; GetDiZi and UpdatePanel reset it so the next
    /// showDiZiList rebuilds from fresh data.
    /// </summary>
    private bool diziListHadInit = false;

    /// <summary>
    /// Previous frame's scroll value for the dizi panel, compared in Update to detect a panel that
    /// has come to rest.
    /// </summary>
    float perFrameScrollValue;

    int addFlag = 1;//1 没在操作 2 添加中

    
    /// <summary>
    /// Default entry: shows the dizi tab and its page label; the hunpo panel's active state is left
    /// untouched.
    /// </summary>
    protected override void InitData()
    {
        page.gameObject.SetActive(true);
        hunpoPage.gameObject.SetActive(false);
        showDiZiList(true);
    }
    /// <summary>
    /// Opens the screen on the tab named by data: "HunPo" shows the hunpo list and also ticks its
    /// tab checkbox; "DiZi" shows the roster and hides the hunpo panel; any other string or a
    /// non-string shows the roster without touching the hunpo panel.
    /// </summary>
    protected void InitAndData(object data)
    {
        if (data is string)
        {
            
            switch ((string)data)
            {
                case "DiZi":
                    page.gameObject.SetActive(true);
                    hunpoPage.gameObject.SetActive(false);
                    showDiZiList(true);
                    showHunPoList(false);
                    break;
                case "HunPo":
                    page.gameObject.SetActive(false);
                    hunpoPage.gameObject.SetActive(true);
                    showDiZiList(false);
                    showHunPoList(true);
                    // Only this case sets the checkboxes, so the tab marks match the hunpo list
                    // now showing.
                    transform.FindChild("Tab/DiZi").GetComponent<UICheckbox>().StartsChechedUI(false);
                    transform.FindChild("Tab/HunPo").GetComponent<UICheckbox>().StartsChechedUI(true);
                    break;
                default:
                    page.gameObject.SetActive(true);
                    hunpoPage.gameObject.SetActive(false);
                    showDiZiList(true);
                    break;
            }
        }
        else
        {
            page.gameObject.SetActive(true);
            hunpoPage.gameObject.SetActive(false);
            showDiZiList(true);
        }
    }

	/// <summary>
	/// Polls both scroll panels every frame. When a panel has no momentum and its scroll value is
	/// the same as last frame, it either slides the page window (sliding mode) or updates the page
	/// label (short lists).
	/// </summary>
	void Update()
    {
		// While a window shift is marked in progress, both lists skip the frame.
		if (addFlag != 1||hunpoAddFlag!=1)
			return;
        if (dynamicFlag)
        {
            // currentMomentum at zero means the panel is neither being dragged nor coasting.
            if (dragglePanel.currentMomentum.magnitude == 0)
            {               
                //更新page
                float progress = dragglePanel.horizontalScrollBar.scrollValue;
                // Comparing with last frame's value adds a second rest check, so a shift never
                // fires while the bar is still moving.
                if (progress == perFrameScrollValue)
                {                   
                    // Thresholds near the ends of the bar: above 0.74 loads the next page, below
                    // 0.26 the previous one; after a shift the bar is reset to 0.5, between the
                    // two, so one rest triggers one shift.
                    if (progress > 0.74f)
                    {
                        // More entries remain past the window when CurrentHead * 4 < heros.Count.
                        // Example with 30 entries: head 5 gives 20 < 30, so page 5 (entries 20 to
                        // 23) is loaded; at head 8, 32 < 30 fails and the window stops.
                        if (CurrentHead * 4 < heros.Count && addFlag == 1)
                        {
                            addFlag = 2;
                            Loading.Instance.isLoading(true);

                            //取出最前 或者 最后
                            Transform trao = pages.First.Value;                            
                            // The leftmost page is destroyed at once with DestroyImmediate, unlike
                            // the deferred Destroy in InitDiZi, so the grid and the name lookups
                            // below no longer see it.
                            pages.RemoveFirst();
                            GameObject.DestroyImmediate(trao.gameObject);
                            trao = null;

                            Transform dzList = this.transform.Find("Panel/DiZiList");
                            // A full next page when another page follows it; otherwise the else
                            // loop fills only up to heros.Count. With 30 entries at head 7, 8 * 4
                            // = 32 is not below 30, so entries 28 and 29 are filled and slots 2
                            // and 3 are left unset.
                            if ((CurrentHead + 1) * 4 < heros.Count)
                            {
                                for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                                {
                                    // Page number is i / 4 in integer division (entry 21 gives
                                    // page 5); the page object is created once and reused for its
                                    // other three slots.
                                    Transform item = dzList.Find("DiZiListItem_" + Mathf.CeilToInt(i / 4));
                                    if (item == null)
                                    {
                                        item = ((GameObject)Instantiate(Resources.Load("UI/DiZiListitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = new Vector3(0, 0, 0);
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "DiZiListItem_" + Mathf.CeilToInt(i / 4);//page_count
                                        DebugForGame.Log("dz create a new obj " + i);
                                        
                                        pages.AddLast(item);
                                    }
                                    // Slots are named diziAboutUI_0 to diziAboutUI_3 inside the
                                    // prefab; the index stored here is the entry's position in
                                    // heros.
                                    Transform child = item.Find("diziAboutUI_" + (i % 4));
                                    child.GetComponent<ItemData>().index = i;
                                    SetDiZiItem(heros[i], child);
                                }
                            }
                            else
                            {
                                for (int i = CurrentHead * 4; i < heros.Count; i++)
                                {
                                    Transform item = dzList.Find("DiZiListItem_" + Mathf.CeilToInt(i / 4));
                                    if (item == null)
                                    {
                                        item = ((GameObject)Instantiate(Resources.Load("UI/DiZiListitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = new Vector3(0, 0, 0);
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "DiZiListItem_" + Mathf.CeilToInt(i / 4);//page_count
                                        DebugForGame.Log("dz create a new obj " + i);
                                        pages.AddLast(item);
                                    }

                                    Transform child = item.Find("diziAboutUI_" + (i % 4));
                                    child.GetComponent<ItemData>().index = i;
                                    SetDiZiItem(heros[i], child);
                                }
                            }
                            // The window again covers pages CurrentHead - 5 to CurrentHead - 1.
                            CurrentHead++;
                            // sort orders the grid's children by the number after the underscore,
                            // so the newly appended page lands last and pages 10 and up sort after
                            // 9.
                            grid.sortByCustom = sort;
                            grid.Reposition();
                            dragglePanel.ResetPosition();
                            // Recentres the bar at 0.5, inside both thresholds, so the shift does
                            // not repeat until the user scrolls to an edge again.
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            addFlag = 1;
                        }
                    }
                    else if (progress < 0.26f)
                    {
                        // Only moves back while pages before the window exist: head 5 means page 0
                        // is already loaded.
                        if (CurrentHead > 5 && addFlag == 1)
                        {
                            addFlag = 2;
                            //取出最前 或者 最后
                            Transform trao = pages.Last.Value;                         
                            pages.RemoveLast();
                            GameObject.DestroyImmediate(trao.gameObject);
                            trao = null;

                            Transform dzList = this.transform.Find("Panel/DiZiList");
                            // Rebuilds page CurrentHead - 6, one before the current first page.
                            // Example: head 8 has pages 3 to 7 loaded; page 7 is dropped and
                            // entries 8 to 11 fill a new DiZiListItem_2.
                            for (int i = (CurrentHead - 5 - 1) * 4; i < (CurrentHead - 5) * 4; i++)
                            {
                                Transform item = dzList.Find("DiZiListItem_" + Mathf.CeilToInt(i / 4));
                                if (item == null)
                                {
                                    item = ((GameObject)Instantiate(Resources.Load("UI/DiZiListitem"))).transform;
                                    item.parent = dzList;
                                    item.localPosition = new Vector3(0, 0, 0);
                                    item.localScale = Vector3.one;
                                    item.localRotation = new Quaternion();
                                    item.name = "DiZiListItem_" + Mathf.CeilToInt(i / 4);//page_count
                                    DebugForGame.Log("dz create a new obj " + i);
                                   

                                    // Prepended so the list stays in display order; the grid is
                                    // sorted by name below in any case.
                                    pages.AddFirst(item);
                                }
                                Transform child = item.Find("diziAboutUI_" + (i % 4));
                                child.GetComponent<ItemData>().index = i;

                                SetDiZiItem(heros[i], child);
                            }
                            CurrentHead--;
                            grid.sortByCustom = sort;
                            grid.Reposition();
                            dragglePanel.ResetPosition();
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            addFlag = 1;
                        }
                    }
                }
                //更换当前页号码
                {
                    // Estimates the visible page inside the five-page window by splitting the bar
                    // into quarters. Example with 30 entries, head 6 and bar at 0.5: pa = round(2)
                    // = 2, so the label reads 6 - 5 + 1 + 2 = 4 of 29 / 4 + 1 = 8.
                    if (progress == perFrameScrollValue)
                    {
                        float diff = 1.0f / 4;
                        float pro = dragglePanel.horizontalScrollBar.scrollValue / diff;
                        int pa = Mathf.RoundToInt(pro);
                        page.text = (CurrentHead - 5 +1+ pa) + "/" + ((heros.Count - 1) / 4 + 1);
                    }

                }
            }
          
            // Stored every frame, including right after a shift when it holds the reset 0.5.
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            // Short list: no shifting, only the page label. Example with 3 pages at bar 0.5:
            // round(2 * 0.5) = 1, so the label reads 2/3.
            if (pages.Count > 0 && dragglePanel.currentMomentum.magnitude == 0)
            {
                float progress = dragglePanel.horizontalScrollBar.scrollValue;

                if (progress == perFrameScrollValue)
                {
                    int index = Mathf.RoundToInt((pages.Count-1) * progress);
                    page.text = (index + 1) + "/" + CurrentMaxCountPages;
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }

        // Same sliding logic for the hunpo list, using hunpoPages, hunpoHeros and the DiZiSoulitem
        // prefab; slots carry their index in GUIItem.GameProperty instead of ItemData.
        if (hunpoDynamicFlag)
        {
            if (dragglePanelHunPo.currentMomentum.magnitude == 0)
            {
                //更新page
                float progress = dragglePanelHunPo.horizontalScrollBar.scrollValue;
                if (progress == hunpoPerFrameScrollValue)
                {
                    if (progress > 0.74f)
                    {
                        if (hunpoCurrentHead * 4 < hunpoHeros.Count && hunpoAddFlag == 1)
                        {
                            hunpoAddFlag = 2;
                            Loading.Instance.isLoading(true);

                            //取出最前 或者 最后
                            Transform trao = hunpoPages.First.Value;
                            hunpoPages.RemoveFirst();
                            GameObject.DestroyImmediate(trao.gameObject);
                            trao = null;

                            // Found through the hunpo panel's transform; this is the same object
                            // InitHunPo reaches as PanelHunPo/DiZiList.
                            Transform dzList = dragglePanelHunPo.transform.Find("DiZiList");
                            if ((hunpoCurrentHead + 1) * 4 < hunpoHeros.Count)
                            {
                                for (int i = hunpoCurrentHead * 4; i < (hunpoCurrentHead + 1) * 4; i++)
                                {
                                    Transform item = dzList.Find("DiZiSoulitem_" + Mathf.CeilToInt(i / 4));
                                    DebugForGame.Log("hp item:"+ item + "     " + dzList.childCount);
                                    if (item == null)
                                    {
                                        item = ((GameObject)Instantiate(Resources.Load("UI/DiZi/DiZiSoulitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = Vector3.zero;
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "DiZiSoulitem_" + Mathf.CeilToInt(i / 4);//page_count

                                        hunpoPages.AddLast(item);
                                        DebugForGame.Log("hp create a new obj " + i);
                                    }

                                    Transform child = item.Find("diziAboutUI_" + (i % 4));
                                    // TuPo and ZhaoMu read this index back to pick the entry from
                                    // hunpoHeros.
                                    child.GetComponent<GUIItem>().GameProperty = i;
                                    child.Find("BgTexture").gameObject.SetActive(false);
                                    SetHunPoItem(hunpoHeros[i], child);
                                }
                            }
                            else
                            {
                                for (int i = hunpoCurrentHead * 4; i < hunpoHeros.Count; i++)
                                {
                                    Transform item = dzList.Find("DiZiSoulitem_" + Mathf.CeilToInt(i / 4));
                                    DebugForGame.Log("hp item:" + item + "     " + dzList.childCount);
                                    if (item == null)
                                    {
                                        item = ((GameObject)Instantiate(Resources.Load("UI/DiZi/DiZiSoulitem"))).transform;
                                        item.parent = dzList;
                                        item.localPosition = Vector3.zero;
                                        item.localScale = Vector3.one;
                                        item.localRotation = new Quaternion();
                                        item.name = "DiZiSoulitem_" + Mathf.CeilToInt(i / 4);//page_count

                                        hunpoPages.AddLast(item);
                                        DebugForGame.Log("hp create a new obj " + i);
                                    }

                                    Transform child = item.Find("diziAboutUI_" + (i % 4));
                                    child.GetComponent<GUIItem>().GameProperty = i;
                                    child.Find("BgTexture").gameObject.SetActive(false);
                                    SetHunPoItem(hunpoHeros[i], child);
                                }
                            }
                            hunpoCurrentHead++;
                            hunpoGrid.sortByCustom = sort;
                            hunpoGrid.Reposition();
                            dragglePanelHunPo.ResetPosition();
                            dragglePanelHunPo.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanelHunPo.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            hunpoAddFlag = 1;
                        }
                    }
                    else if (progress < 0.26f)
                    {
                        if (hunpoCurrentHead > 5 && hunpoAddFlag == 1)
                        {
                            hunpoAddFlag = 2;
                            //取出最前 或者 最后
                            Transform trao = hunpoPages.Last.Value;
                            hunpoPages.RemoveLast();
                            GameObject.DestroyImmediate(trao.gameObject);
                            trao = null;

                            Transform dzList = dragglePanelHunPo.transform.Find("DiZiList");
                            for (int i = (hunpoCurrentHead - 5 - 1) * 4; i < (hunpoCurrentHead - 5) * 4; i++)
                            {
                                Transform item = dzList.Find("DiZiSoulitem_" + Mathf.CeilToInt(i / 4));
                                DebugForGame.Log("hp item:" + item + "     " + dzList.childCount);
                                if (item == null)
                                {
                                    item = ((GameObject)Instantiate(Resources.Load("UI/DiZi/DiZiSoulitem"))).transform;
                                    item.parent = dzList;
                                    item.localPosition = Vector3.zero;
                                    item.localScale = Vector3.one;
                                    item.localRotation = new Quaternion();
                                    item.name = "DiZiSoulitem_" + Mathf.CeilToInt(i / 4);//page_count

                                    hunpoPages.AddFirst(item);
                                    DebugForGame.Log("hp create a new obj " + i);
                                }
                                Transform child = item.Find("diziAboutUI_" + (i % 4));
                                child.GetComponent<GUIItem>().GameProperty = i;
                                child.Find("BgTexture").gameObject.SetActive(false);
                                SetHunPoItem(hunpoHeros[i], child);
                            }
                            hunpoCurrentHead--;
                            hunpoGrid.sortByCustom = sort;
                            hunpoGrid.Reposition();
                            dragglePanelHunPo.ResetPosition();
                            dragglePanelHunPo.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanelHunPo.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            hunpoAddFlag = 1;
                        }
                    }
                }
                //更换当前页号码
                {
                    if (progress == hunpoPerFrameScrollValue)
                    {
                        float diff = 1.0f / 4;
                        float pro = dragglePanelHunPo.horizontalScrollBar.scrollValue / diff;
                        int pa = Mathf.RoundToInt(pro);
                        hunpoPage.text = (hunpoCurrentHead - 5 + 1 + pa) + "/" + ((hunpoHeros.Count - 1) / 4 + 1);
                    }

                }
            }

            hunpoPerFrameScrollValue = dragglePanelHunPo.horizontalScrollBar.scrollValue;
        }
        else
        {
            // Nothing to label before the hunpo list has pages; returning here also ends Update,
            // which has no later work.
            if (hunpoPages.Count == 0)
                return;
            if (dragglePanelHunPo.currentMomentum.magnitude == 0)
            {
                float progress = dragglePanelHunPo.horizontalScrollBar.scrollValue;

                if (progress == hunpoPerFrameScrollValue)
                {
                    int index = Mathf.RoundToInt((hunpoPages.Count - 1) * progress);
                    hunpoPage.text = (index + 1) + "/" + hunpoCurrentMaxCountPages;
                }
            }
            hunpoPerFrameScrollValue = dragglePanelHunPo.horizontalScrollBar.scrollValue;
        }


    }
    /// <summary>
    /// Orders transforms by the integer after the first underscore, so DiZiListItem_9 comes before
    /// DiZiListItem_10, which a plain string comparison would reverse. A name with no underscore
    /// gets -1 and sorts first; a non-numeric suffix makes Convert.ToInt32 throw a FormatException.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string[] sa = a.name.Split('_');
        int ia = -1;
        if (sa != null && sa.Length > 1)
        {
            ia = Convert.ToInt32(sa[1]);
        }

        string[] sb = b.name.Split('_');
        int ib = -1;
        if (sb != null && sb.Length > 1)
        {
            ib = Convert.ToInt32(sb[1]);
        }

        return ia.CompareTo(ib);
    }

    /// <summary>
    /// Given to UIGrid.sortByCustom; sorts the list in place and returns the same list.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }

    /// <summary>
    /// Shows or hides the roster panel, building the roster first if it has not been built; the
    /// panel turns visible before the delayed build has filled it.
    /// </summary>
    private void showDiZiList(bool show)
    {
        if (show)
        {
            if (!diziListHadInit)
            {
                InitDiZi();
            }
            this.transform.Find("Panel").gameObject.SetActive(show);         
        }
        else
        {
            this.transform.Find("Panel").gameObject.SetActive(show);           
        }
    }

    /// <summary>
    /// Clears the roster grid and the page list, then defers the build to delayInitDiZi.
    /// </summary>
    private void InitDiZi()
    {      
        Transform dzList = this.transform.Find("Panel/DiZiList");

        // GameObject.Destroy is deferred to the end of the frame, so childCount and the indices
        // stay the same through this loop and every child gets queued.
        for (var i = 0; i < dzList.childCount; i++)
        {
            var g = dzList.GetChild(i);
            GameObject.Destroy(g.gameObject);
        }
        pages.Clear();

        // The short wait lets the deferred destroys take effect, so the name lookups in the build
        // do not find old pages.
        StartCoroutine(delayInitDiZi(0.005f));
    }

    /// <summary>
    /// Builds the roster once: sorts the entries, picks sliding or full mode, creates the pages and
    /// fills every slot, then may show guide 19.
    /// </summary>
    private IEnumerator delayInitDiZi(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    
        // A second pending build, started before the first finished, exits here.
        if (diziListHadInit)
        {
            Debug.LogError("已经初始化啦!!!!!!!!!!!!!!! 还进来干嘛");
            yield break;
        }
        Loading.Instance.isLoading(true);
        Transform dzList = this.transform.Find("Panel/DiZiList");

        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        heros = new List<HeroPlayerInfoVO>();

        List<HeroPlayerInfoVO> herosShangzhen = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> herosZhuWei = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> herosWeiShangzhen = new List<HeroPlayerInfoVO>();

        // Three groups by loc: above zero first, then -2, then every other value, including 0 and
        // -1.
        foreach (var data in sVo.diZiList)
        {
            if (data.Value.loc > 0)
            {
                herosShangzhen.Add(data.Value);
            }
            else if (data.Value.loc == -2)
            {
                herosZhuWei.Add(data.Value);
            }
            else
            {
                herosWeiShangzhen.Add(data.Value);
            }
        }

        // Each group is sorted by quality from the config entry for its showId, highest first;
        // List.Sort is unstable, so equal qualities have no fixed order. A showId missing from
        // dataDic throws KeyNotFoundException.
        herosShangzhen.Sort((hero1, hero2) =>
        {
            DiZiData d1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData d2 = DiZiCofigData.getSelf().dataDic[hero2.showId];

            return -d1.quality.CompareTo(d2.quality);
        });

        herosZhuWei.Sort((hero1, hero2) =>
        {
            DiZiData d1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData d2 = DiZiCofigData.getSelf().dataDic[hero2.showId];

            return -d1.quality.CompareTo(d2.quality);
        });

        herosWeiShangzhen.Sort((hero1, hero2) =>
        {
            DiZiData d1 = DiZiCofigData.getSelf().dataDic[hero1.showId];
            DiZiData d2 = DiZiCofigData.getSelf().dataDic[hero2.showId];

            return -d1.quality.CompareTo(d2.quality);
        });

        // Concatenation keeps the group order, so the sort never mixes groups.
        heros.AddRange(herosShangzhen);
        heros.AddRange(herosZhuWei);
        heros.AddRange(herosWeiShangzhen);

        // More than 20 entries switches to the sliding window; the count comes from diZiList,
        // which has the same size as heros.
        if (sVo.diZiList.Count > maxCountOfDiZi)
        {
            dynamicFlag = true;
        }

        int maxInit = 0;
        if (dynamicFlag)
        {
            maxInit = maxCountOfDiZi;    
            CurrentMaxCountPages = maxCountOfPage;
            // Loads pages 0 to 4 (entries 0 to 19) and starts the head just past them.
            CurrentHead = maxCountOfPage;
        }
        else
        {
            maxInit = heros.Count;
            // Rounds up to whole pages: 9 entries give 8 / 4 + 1 = 3 pages.
            CurrentMaxCountPages = (heros.Count - 1) / 4 + 1;
        }

        

        // An empty roster shows a message and still marks the list built, so it is not retried
        // until reset.
        if (heros.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiDiZi));
            diziListHadInit = true;
            Loading.Instance.isLoading(false);
            yield break;
        }
        // Same fill as the sliding code: entry i goes to page i / 4, slot i % 4, creating each
        // page object the first time one of its slots is reached.
        for (int i = 0; i < maxInit; i++)
        {
            Transform item = dzList.Find("DiZiListItem_" + Mathf.CeilToInt(i / 4));
            if (item == null)
            {
                item = ((GameObject)Instantiate(Resources.Load("UI/DiZiListitem"))).transform;
                item.parent = dzList;
                item.localPosition = new Vector3(0, 0, 0);
                item.localScale = Vector3.one;
                item.localRotation = new Quaternion();
                item.name = "DiZiListItem_" + Mathf.CeilToInt(i / 4);//page_count
                DebugForGame.Log("dz create a new obj " + i);
                
                pages.AddLast(item);
            }

            Transform child = item.Find("diziAboutUI_" + (i % 4));
            child.GetComponent<ItemData>().index = i;

            // When the guide is at step 19, remembers the first entry's main button as the guide's
            // anchor.
            if (i == 0 && GuideManager.NowIndex == 19)
            {
                guid19 = child.gameObject.transform.Find("info/diziAboutUI").gameObject;
            }

            SetDiZiItem(heros[i], child);
        }

        // The view starts on the first page.
        page.text = "1/" + CurrentMaxCountPages;

        grid.sortByCustom = sort;
        this.transform.Find("Panel/DiZiList").GetComponent<UIGrid>().Reposition();

        Transform tf = this.transform.Find("Panel/DiZiList");
        // Places the list at a fixed vertical offset after Reposition has laid it out.
        tf.localPosition = new Vector3(tf.localPosition.x, -16.51f, tf.localPosition.z);

        diziListHadInit = true;
        Loading.Instance.isLoading(false);

        // guid19HadShow is static, so the guide appears at most once per run even if the screen is
        // rebuilt.
        if (guid19 != null && guid19HadShow == false)
        {
            Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");
            GuideManager.Instance.showGuide(19,guid19, new Vector2(168.0646f, 29.20236f), new Vector3(-260, 0, 0));
            guid19HadShow = true;
        }
    }

    private static GameObject guid19;
    private static bool guid19HadShow = false;

    /// <summary>
    /// Fills one roster slot from vo and its config entry, and wires its two buttons back to this
    /// control.
    /// </summary>
    private void SetDiZiItem(HeroPlayerInfoVO vo, Transform child)
    {
        Transform btn = child.Find("info/diziAboutUI");
        UIButtonMessage btnM = btn.GetComponent<UIButtonMessage>();
        // The main button sends ChangePanel a dictionary with the showId, the slot name and the
        // page name; delayChangePanel rebuilds the list index from the two names.
        btnM.target = base.gameObject;

        game.util.Dictionary tgameObject = new game.util.Dictionary();
        tgameObject["showId"] = vo.showId;
        tgameObject["name"] = child.name;
        tgameObject["pName"] = child.parent.name;
        btn.GetComponent<UIButtonMessage>().data = tgameObject;
        btn.GetComponent<UIButtonMessage>().functionName = "ChangePanel";

        game.util.Dictionary tgameObject1 = new game.util.Dictionary();
        tgameObject1["showId"] = vo.showId;
        tgameObject1["name"] = child.name;
        tgameObject1["pName"] = child.parent.name;
        child.Find("BgTexture").gameObject.SetActive(false);
        Transform info = child.Find("info");
        info.gameObject.SetActive(true);
        // The ChuanGong payload uses the key showID, with a capital D, unlike the other payloads.
        game.util.Dictionary tgameObject2 = new game.util.Dictionary();
        tgameObject2["showID"] = vo.showId;
        UIButtonMessage zhuangongBtn = info.Find("dizichuangongUI").GetComponent<UIButtonMessage>();
        zhuangongBtn.target = base.gameObject;
        zhuangongBtn.functionName = "ChuanGong";
        zhuangongBtn.data = tgameObject2;

        // Level text is lv, a localized suffix, and breakLv in brackets.
        info.Find("level").GetComponent<UILabel>().text = vo.lv + FountController.instance.getInfo(FountController.instance.Ji) + "(" + vo.breakLv + ")";
        UILabel name = info.Find("name").GetComponent<UILabel>();
        DiZiData d = DiZiCofigData.getSelf().dataDic[vo.showId];
        // Quality color tag before the name and [-] after it, which ends an NGUI color span.
        name.text = KindUtil.getQualityColor(d.quality) + d.name + "[-]";
        // Outline is white above quality 1 and black for 0 and 1.
        if (d.quality > 1)
            name.effectColor = Color.white;
        else
            name.effectColor = Color.black;

        info.Find("shenjia").GetComponent<UILabel>().text = vo.price + String.Empty;
        info.Find("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(d.quality);
        info.Find("Labeltype").GetComponent<UILabel>().text = d.attrStr + String.Empty;

        // A positive loc marks the entry as placed: the badge and the dot row show, and of dots a1
        // to a7 only the one equal to loc stays on; a loc above 7 shows none.
        bool chuzhan = vo.loc > 0;
        info.Find("chuzhan").gameObject.SetActive(chuzhan);
        Transform dotnum = info.Find("Dot");
        dotnum.gameObject.SetActive(chuzhan);
        if (chuzhan)
        {
            for (int j = 1; j <= 7; j++)
            {
                dotnum.Find("a"+j).gameObject.SetActive( j == vo.loc);
            }
        }
        // loc -2 reuses the same badge with a different label and sprite, switched on here since
        // chuzhan was false.
        if (vo.loc == -2)
        {
            UITools.SetUILabel(info.Find("chuzhan/Label"), "已助威");
            info.Find("chuzhan/Sprite (redDi1)").GetComponent<UISprite>().spriteName = "lvbiao";
            info.Find("chuzhan").gameObject.SetActive(true);
        }

        // The portrait is loaded from Resources by the config showId, under role/<id>/<id>_shenti.
        String aName = DiZiCofigData.getSelf().dataDic[vo.showId].showId;
        info.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + aName + "/" + aName + "_shenti");
        info.Find("show").GetComponent<UITexture>().MakePixelPerfect();         
    }




    #region hunpo
       /// <summary>
       /// Hunpo counterpart of showDiZiList: builds once, then shows or hides PanelHunPo.
       /// </summary>
       private void showHunPoList(bool show)
    {
        if (show)
        {
            if (!hunpoListHadInit)
            {
                InitHunPo();
                
            }
            this.transform.Find("PanelHunPo").gameObject.SetActive(show);
        }
        else
        {
            this.transform.Find("PanelHunPo").gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Same clear-then-defer as InitDiZi, for the hunpo grid.
    /// </summary>
    private void InitHunPo()
    {
        Transform dzList = this.transform.Find("PanelHunPo/DiZiList");

        for (var i = 0; i < dzList.childCount; i++)
        {
            var g = dzList.GetChild(i);
            GameObject.Destroy(g.gameObject);
        }

        hunpoPages.Clear();

        StartCoroutine(delayInitHunPo(0.005f));
    }

    /// <summary>
    /// Builds the hunpo list: owned entries, those whose id is in diZiList, come first, then the
    /// rest, each group by quality highest first.
    /// </summary>
    private IEnumerator delayInitHunPo(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (hunpoListHadInit)
        {
            Debug.LogError("hunpo  yijing xianshi la ");
            yield break;
        }
        Transform dzList = this.transform.Find("PanelHunPo/DiZiList");

        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        hunpoHeros = new List<HunPoInfoVO>();
        List<HunPoInfoVO> hadZhaoMu = new List<HunPoInfoVO>();
        List<HunPoInfoVO> weiZhaoMu = new List<HunPoInfoVO>();
        foreach (HunPoInfoVO hunpoInfo in sVo.hunPoList.Values)
        {
            if (sVo.diZiList.ContainsKey(hunpoInfo.id))
            {
                hadZhaoMu.Add(hunpoInfo);
            }
            else
            {
                weiZhaoMu.Add(hunpoInfo);
            }
        }

        hadZhaoMu.Sort((hunpo1,hunpo2)=>
        {
            DiZiData d1 = DiZiCofigData.getSelf().dataDic[hunpo1.id];
            DiZiData d2 = DiZiCofigData.getSelf().dataDic[hunpo2.id];
            return -(d1.quality.CompareTo(d2.quality));
        });
        weiZhaoMu.Sort((hunpo1, hunpo2) =>
        {
            DiZiData d1 = DiZiCofigData.getSelf().dataDic[hunpo1.id];
            DiZiData d2 = DiZiCofigData.getSelf().dataDic[hunpo2.id];
            return -(d1.quality.CompareTo(d2.quality));
        });

        hunpoHeros.AddRange(hadZhaoMu);
        hunpoHeros.AddRange(weiZhaoMu);

        // An empty list shows a message, marks the list built and exits before the page label or
        // grid are touched.
        if (hunpoHeros.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiDiZiHunPo));
            hunpoListHadInit = true;
            yield break;
        }

        // The flag is set both ways here, so a rebuild with 20 or fewer entries returns to full
        // mode.
        if (sVo.hunPoList.Count > hunpoMaxCountOfDiZi)
        {
            hunpoDynamicFlag = true;
        }
        else
        {
            hunpoDynamicFlag = false;
        }

        int maxinit = 0;
        if (hunpoDynamicFlag)
        {
            maxinit = hunpoMaxCountOfDiZi;
            hunpoCurrentMaxCountPages = hunpoMaxCountOfPage;
            hunpoCurrentHead = hunpoMaxCountOfPage;
        }
        else
        {
            maxinit = hunpoHeros.Count;
            hunpoCurrentMaxCountPages = (hunpoHeros.Count - 1) / 4 + 1;
        }
        // Same page-and-slot fill as the roster; each slot's background texture is hidden and its
        // index stored in GameProperty.
        for (int i = 0; i < maxinit; i++)
        {
            Transform item = dzList.Find("DiZiSoulitem_" + Mathf.CeilToInt(i / 4));
            DebugForGame.Log("hp item:" + item + "     " + dzList.childCount);
            if (item == null)
            {
                item = ((GameObject)Instantiate(Resources.Load("UI/DiZi/DiZiSoulitem"))).transform;
                item.parent = dzList;
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                item.localRotation = new Quaternion();
                item.name = "DiZiSoulitem_" + Mathf.CeilToInt(i / 4);//page_count

                hunpoPages.AddLast(item);
                DebugForGame.Log("hp create a new obj " + i);
            }
            Transform child = item.Find("diziAboutUI_" + (i % 4));
            child.GetComponent<GUIItem>().GameProperty = i;
            child.Find("BgTexture").gameObject.SetActive(false);
            SetHunPoItem(hunpoHeros[i], child);
        }

        hunpoPage.text = "1/" + hunpoCurrentMaxCountPages;
        hunpoGrid.sortByCustom = sort;
        hunpoGrid.Reposition();        
        hunpoListHadInit = true;
        Loading.Instance.isLoading(false);
    }
    /// <summary>
    /// Fills one hunpo slot and chooses between the recruit and break buttons from ownership and
    /// the held count vo.num.
    /// </summary>
    private void SetHunPoItem(HunPoInfoVO vo, Transform child)
    {
        Transform info = child.Find("info");
        info.gameObject.SetActive(true);

        UILabel name = info.Find("name").GetComponent<UILabel>();
        DiZiData diziData = DiZiCofigData.getSelf().dataDic[vo.id];
        name.text = KindUtil.getQualityColor(diziData.quality) + diziData.name + "[-]";
        if (diziData.quality > 1)
            name.effectColor = Color.white;
        else
            name.effectColor = Color.black;

        info.Find("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(diziData.quality);


        // haveZhaomu marks an id already present in the roster.
        bool haveZhaomu = KindUtil.GetHeroInfo().diZiList.ContainsKey(vo.id);
        info.Find("haveZhaomu").gameObject.SetActive(haveZhaomu);

        String aName = DiZiCofigData.getSelf().dataDic[vo.id].showId;
        info.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + aName + "/" + aName + "_shenti");
        info.Find("show").GetComponent<UITexture>().MakePixelPerfect();


        //tupo zhuangtai
        string tishiStr = string.Empty;
        Dictionary<int, HeroPlayerInfoVO> ownedDiZi = KindUtil.GetHeroInfo().diZiList;
        if (ownedDiZi.ContainsKey(vo.id))//已拥有
        {
            // breakNeedHunPo holds two numbers split by ';': a base and a per-breakLv step.
            // Example "10;5" at breakLv 2 needs 10 + 2 * 5 = 20; holding 18 hides the button and
            // shows the target, holding 20 or more shows the button.
            string[] hunpoArr = DiZiCofigData.getSelf().dataDic[vo.id].breakNeedHunPo.Split(';');
            int count = Convert.ToInt32(hunpoArr[0]) + ownedDiZi[vo.id].breakLv * Convert.ToInt32(hunpoArr[1]);
            if (count > vo.num)
            {
                info.Find("ButtonTupo").gameObject.SetActive(false);
                tishiStr = "[bd351d]达到" + count + "可突破";
            }
            else
            {
                info.Find("ButtonTupo").gameObject.SetActive(true);
                UIButtonMessage buttonM = info.Find("ButtonTupo").GetComponent<UIButtonMessage>();
                buttonM.target = base.gameObject;
                buttonM.functionName = "TuPo";
                tishiStr = "[238e23]可突破";
            }
            info.Find("ButtonZhaomu").gameObject.SetActive(false);
        }
        else//未拥有  招募
        {
            // Not yet owned: getNeedHunPo is the count for recruiting, and the same hide-or-show
            // rule applies to the ZhaoMu button.
            int count = DiZiCofigData.getSelf().dataDic[vo.id].getNeedHunPo;
            if (count > vo.num)
            {
                info.Find("ButtonZhaomu").gameObject.SetActive(false);
                tishiStr = "[bd351d]达到" + count + "可招募";
            }
            else
            {
                info.Find("ButtonZhaomu").gameObject.SetActive(true);
                UIButtonMessage buttonM = info.Find("ButtonZhaomu").GetComponent<UIButtonMessage>();
                buttonM.target = base.gameObject;
                buttonM.functionName = "ZhaoMu";
                tishiStr = "[238e23]可招募";
            }
            info.Find("ButtonTupo").gameObject.SetActive(false);
        }

        info.Find("tishi").GetComponent<UILabel>().text = tishiStr;
        //shuliang
        info.Find("shuliang").GetComponent<UILabel>().text = string.Empty + vo.num;
    }

    #endregion
    
    /// <summary>
    /// Tab handler keyed by the clicked object's name: DiZi or HunPo swaps the page label and the
    /// visible panel; a repeat click on the same tab does nothing.
    /// </summary>
    private void Tab(GameObject target)
    {
        if (select == target.name)
        {
             return;
        }
        select = target.name;
        DebugForGame.Log("select:"+select);
        // Other names are still saved in select, and then only block a repeat of that same name.
        switch(select)
        {
            case "DiZi":
                page.gameObject.SetActive(true);
                hunpoPage.gameObject.SetActive(false);
                showDiZiList(true);
                showHunPoList(false);
                break;
            case "HunPo":
                page.gameObject.SetActive(false);
                hunpoPage.gameObject.SetActive(true);
                showDiZiList(false);
                showHunPoList(true);
                break;

        }
    }

    /// <summary>
    /// Button target for a roster slot; stores the payload and opens the detail screen after 0.2
    /// seconds.
    /// </summary>
    public void ChangePanel(game.util.Dictionary target)
    {
        tmpgameObj = target;
        StartCoroutine(delayChangePanel(0.2f));
    }
    /// <summary>
    /// Turns the slot and page names back into a list index and asks GUIManage to open the UI named
    /// by the slot's base name.
    /// </summary>
    private IEnumerator delayChangePanel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The part before the underscore, diziAboutUI, serves both as the UI name to open and as
        // obj["name"].
        string gName = ((Dictionary<object, object>)tmpgameObj)["name"].ToString().Split('_')[0];
       
        
        game.util.Dictionary obj = new game.util.Dictionary();
        obj["name"] = gName;
        string s = ((Dictionary<object, object>)tmpgameObj)["pName"].ToString().Split('_')[1];
        // Page number times 4 plus slot number. Example: pName DiZiListItem_3 and name
        // diziAboutUI_2 give 3 * 4 + 2 = 14, the entry's position in heros.
        obj["index"] = Convert.ToInt32(s) *4 + Convert.ToInt32( ((Dictionary<object, object>)tmpgameObj)["name"].ToString().Split('_')[1]);
        obj["showId"] = tmpgameObj["showId"];

        GUIManage.Instance.RequestFirstUI2(gName,obj);
    }
    /// <summary>
    /// Closes this screen before opening DiZiChuanGongUI for the entry's showID.
    /// </summary>
    public void ChuanGong(game.util.Dictionary target)
    {
        Close();
        game.util.Dictionary d1 = new game.util.Dictionary();
        d1["showID"] = (int)target["showID"];
        GUIManage.Instance.RequestFirstUI("DiZiChuanGongUI", d1);
    }
    //魂魄相关

    public void TuPo(GameObject gameobj)
    {
        // The button sits in info inside the slot, so parent.parent is the slot; its GameProperty
        // is the index into hunpoHeros, and the slot is kept in HunPoObj for the refresh after the
        // server reply.
        int index = (int)gameobj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        HunPoObj = gameobj.transform.parent.parent.gameObject;
        SetTips(index);
        transform.Find("DiZiTuPoUI").gameObject.SetActive(true);
    }
    ///突破方法
   
    void SetTips(int index)
    {       
        // Fills the DiZiTuPoUI dialog for hunpoHeros[index]: name, portrait, quality sprite, level
        // with breakLv, and each stat beside its value plus the config increase. The entry must be
        // in diZiList, since both dictionary lookups here throw otherwise.
        Dictionary<int, HeroPlayerInfoVO> diziData = KindUtil.GetHeroInfo().diZiList;
        string[] hunpoArr = DiZiCofigData.getSelf().dataDic[hunpoHeros[index].id].breakNeedHunPo.Split(';');
        // Same requirement formula as SetHunPoItem: base plus breakLv times step.
        int count = Convert.ToInt32(hunpoArr[0]) + diziData[hunpoHeros[index].id].breakLv * Convert.ToInt32(hunpoArr[1]);


        DiZiData dt = DiZiCofigData.getSelf().dataDic[hunpoHeros[index].id];
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        HeroPlayerInfoVO hPvo = sVo.diZiList[dt.id];

        GameObject tips = transform.Find("DiZiTuPoUI").gameObject;
        UITools.SetUILabel3(tips.transform.FindChild("LabelName"), dt.name, dt.quality);
        UITools.SetUITexture(tips.transform.FindChild("TextureCharacter"), "role/" + dt.showId + "/" + dt.showId + "_shenti");

        SetUISprite2(tips.transform.FindChild("Sprite (18)"), dt.quality);
        UITools.SetUILabel(tips.transform.FindChild("Label2"), hPvo.lv+"(+"+ diziData[hunpoHeros[index].id].breakLv+")");

        UITools.SetUILabel(tips.transform.FindChild("Label4"), hPvo.qiXue + String.Empty);
        // Preview stat: current value plus the config add, rounded to the nearest whole number.
        int temp = Mathf.RoundToInt(hPvo.qiXue + dt.qiXueAdd);
        UITools.SetUILabel(tips.transform.FindChild("Label5"), temp + String.Empty);
        UITools.SetUILabel(tips.transform.FindChild("Label6"), hPvo.wuLi + String.Empty);
        temp = Mathf.RoundToInt(hPvo.wuLi + dt.wuGongAdd);
        UITools.SetUILabel(tips.transform.FindChild("Label7"), temp + String.Empty);
        UITools.SetUILabel(tips.transform.FindChild("Label8"), hPvo.neiLi + String.Empty);
        temp = Mathf.RoundToInt(hPvo.neiLi + dt.neiLiAdd);
        UITools.SetUILabel(tips.transform.FindChild("Label9"), temp + String.Empty);
        UITools.SetUILabel(tips.transform.FindChild("Label10"), hPvo.shenFa + String.Empty);
        temp = Mathf.RoundToInt(hPvo.shenFa + dt.shenFaAdd);
        UITools.SetUILabel(tips.transform.FindChild("Label11"), temp + String.Empty);
        UITools.SetUILabel(tips.transform.FindChild("Label12"), hPvo.fangYu + String.Empty);
        temp = Mathf.RoundToInt(hPvo.fangYu + dt.fangYuAdd);
        UITools.SetUILabel(tips.transform.FindChild("Label13"), temp + String.Empty);

        int hunpoNum = 0;
        // The held count comes from the cached list entry, but only while hunPoList still has the
        // id; otherwise 0 is shown.
        if (sVo.hunPoList.ContainsKey(hunpoHeros[index].id))
        {
           hunpoNum = hunpoHeros[index].num;
        }
        UITools.SetUILabel(tips.transform.FindChild("Label14"), hunpoNum + String.Empty);
        UITools.SetUILabel(tips.transform.FindChild("Label15"), count + String.Empty);
       
       
        UIButtonMessage closeBtn = tips.transform.FindChild("ButtonClose").GetComponent<UIButtonMessage>();
        closeBtn.target = gameObject;
        closeBtn.functionName = "CloseTips";

        // The break button carries showId, the held count and the needed count, so FunTuPo can
        // check them without looking anything up.
        UIButtonMessage tupo = tips.transform.FindChild("ButtonTuPo").GetComponent<UIButtonMessage>();
        tupo.target = gameObject;
        tupo.functionName = "FunTuPo";
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["showId"] = hunpoHeros[index].id;
        dic["have"] = hunpoNum;
        dic["need"] = count;
        tupo.data = dic;
    }
    /// <summary>
    /// Hides the break dialog; ButtonClose reaches it through its UIButtonMessage.
    /// </summary>
    void CloseTips()
    {
        transform.Find("DiZiTuPoUI").gameObject.SetActive(false);
    }
    /// <summary>
    /// Rejects the request with a message when the held count is below the need; otherwise sends
    /// DIZI_TUPO with the showId through the network facade.
    /// </summary>
    void FunTuPo(game.util.Dictionary dic)
    {
        if ((int)dic["need"] > (int)dic["have"])
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.HunPoShuLiangBuZong));
            return;
        }
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("DIZI_TUPO", (int)dic["showId"]);
    }

    //招募方法
    void ZhaoMu(GameObject gameobj)
    {
        // Recruit handler: turns on the loading indicator, remembers the slot as TuPo does, and
        // sends DIZI_HUNPOZHAOMU with the entry id.
        Loading.Instance.isLoading(true);
        HunPoObj = gameobj.transform.parent.parent.gameObject;
        int index = (int)gameobj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("DIZI_HUNPOZHAOMU", hunpoHeros[index].id);
    }
    ///招募突破返回
    public void GetDiZi(int id)//招募
    {
        // Handles a recruit result: shows the new item as a type-5 award, then updates the slot
        // remembered by ZhaoMu. The roster is marked for rebuild so the new entry appears on its
        // next showing.
        game.model.vo.guanQia.AwardItem awardItem = new game.model.vo.guanQia.AwardItem();
        awardItem.type = 5;
        awardItem.id = id;
        GetGoodsShowInfoControl.Instance.AddInfoData(awardItem);
        GetGoodsShowInfoControl.Instance.ShowInfo();

        diziListHadInit = false;

       int index =  (int)HunPoObj.transform.GetComponent<GUIItem>().GameProperty;
       SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        
        // If the id has left hunPoList the whole hunpo list is rebuilt, since the indices stored
        // on slots would no longer match.
        if (!sVo.hunPoList.ContainsKey(hunpoHeros[index].id))
        {
            hunpoListHadInit = false;
            InitHunPo();
            return;
        }

        string tishiStr = string.Empty;
        Dictionary<int, HeroPlayerInfoVO> diziData = KindUtil.GetHeroInfo().diZiList;
        string[] hunpoArr = DiZiCofigData.getSelf().dataDic[hunpoHeros[index].id].breakNeedHunPo.Split(';');
        // The id must now be in diZiList, as the lookup throws otherwise. The slot switches to the
        // owned state: the recruit button goes and the break button or its target count shows, as
        // in SetHunPoItem.
        int count = Convert.ToInt32(hunpoArr[0]) + diziData[hunpoHeros[index].id].breakLv * Convert.ToInt32(hunpoArr[1]);
        HunPoObj.transform.Find("info/ButtonZhaomu").gameObject.SetActive(false);
        if (count > hunpoHeros[index].num)
        {
            HunPoObj.transform.Find("info/ButtonTupo").gameObject.SetActive(false);
            tishiStr = "[bd351d]达到" + count + "可突破";
        }
        else
        {
            HunPoObj.transform.Find("info/ButtonTupo").gameObject.SetActive(true);
            tishiStr = "[238e23]可突破";
            UIButtonMessage buttonM = HunPoObj.transform.Find("info/ButtonTupo").GetComponent<UIButtonMessage>();
            buttonM.target = base.gameObject;
            buttonM.functionName = "TuPo";
        }

        HunPoObj.transform.Find("info/tishi").GetComponent<UILabel>().text = tishiStr;
        //shuliang
        HunPoObj.transform.Find("info/shuliang").GetComponent<UILabel>().text = string.Empty + hunpoHeros[index].num;
    }

    /// <summary>
    /// Handles a break result: refreshes the open dialog through SetTips first, then the slot
    /// remembered in HunPoObj, and marks the roster for rebuild.
    /// </summary>
    public void UpdatePanel()
    {
        diziListHadInit = false;
        int index = (int)HunPoObj.transform.GetComponent<GUIItem>().GameProperty;
        SetTips(index);
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        // When the id has left hunPoList the dialog closes and the hunpo list is rebuilt from
        // scratch.
        if (!sVo.hunPoList.ContainsKey(hunpoHeros[index].id))
        {
            CloseTips();
            hunpoListHadInit = false;
            InitHunPo();
            return;
        }

        string tishiStr = string.Empty;
        Dictionary<int, HeroPlayerInfoVO> diziData = KindUtil.GetHeroInfo().diZiList;
        string[] hunpoArr = DiZiCofigData.getSelf().dataDic[hunpoHeros[index].id].breakNeedHunPo.Split(';');
        int count = Convert.ToInt32(hunpoArr[0]) + diziData[hunpoHeros[index].id].breakLv * Convert.ToInt32(hunpoArr[1]);

        // Only the visibility of the break button changes here; its message target was wired when
        // the slot was built or last refreshed.
        if (count > hunpoHeros[index].num)
        {
            HunPoObj.transform.Find("info/ButtonTupo").gameObject.SetActive(false);
            tishiStr = "[bd351d]达到" + count + "可突破";
        }
        else
        {
            HunPoObj.transform.Find("info/ButtonTupo").gameObject.SetActive(true);
            tishiStr = "[238e23]可突破";
        }

        HunPoObj.transform.Find("info/tishi").GetComponent<UILabel>().text = tishiStr;
        //shuliang
        HunPoObj.transform.Find("info/shuliang").GetComponent<UILabel>().text = string.Empty + hunpoHeros[index].num;
    }
    /// <summary>
    /// Maps quality 0 or 1, 2, 3 and 4 to a fixed sprite name each; any other quality leaves the
    /// name empty.
    /// </summary>
    void SetUISprite2(Transform trans, int quality)
    {
        string name = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                name = "20";
                break;
            case 2:
                name = "18";
                break;
            case 3:
                name = "19";
                break;
            case 4:
                name = "7";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = name;
    }
    #region  API
    /// <summary>
    /// Required by GUIControl; this control does nothing here.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
    }
    #endregion
}
