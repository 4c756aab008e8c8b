/*
 * Shows the hero player's equipment as a horizontally scrolled grid of pages, each page holding
 * four slots, filled from the values of the hero info proxy's equipList. Entries with a name come
 * first and entries with an empty name come second. Each group is sorted by config pinZhi, then
 * smaQuality, then equipId, all descending. Lists of up to twenty items are built at once. Longer
 * lists keep a window of five pages, and Update swaps one page in at one end and one out at the
 * other when the scroll bar rests near an edge. Tab filters by type and rebuilds through a
 * coroutine, Resposition refills the pages after the data changes, and slot buttons open tips,
 * sell and forge views.
 */
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.game.common.game.model.vo.equip;

/// <summary>
/// Pages are children of uiGrid named EquipListitem_N, where N is the zero-based page number, and
/// each page holds slots EquipAboutUI_0 to EquipAboutUI_3, so item i lives on page i / 4 in slot i
/// % 4.
/// </summary>
public class EquipControl : GUIControl
{
    /// <summary>
    /// Loaded page transforms in display order. The right swap drops the first page and appends
    /// one, and the left swap drops the last page and prepends one.
    /// </summary>
    private LinkedList<Transform> pages = new LinkedList<Transform>();
    /// <summary>
    /// Pages kept alive in streaming mode; maxItem equals this times the four slots per page.
    /// </summary>
    private const int maxPage = 5;
    private const int maxItem = 20;
    private UIDraggablePanel dragglePanel;
    private UIGrid grid;
    /// <summary>
    /// True when the shown list has more than maxItem items, so Update streams pages; when false,
    /// all pages are built and Update only refreshes the page label.
    /// </summary>
    private bool dynamicFlag;
    /// <summary>
    /// Total shown after the slash in the page label: count / 4 rounded up, but 1 for an empty
    /// list, e.g. 21 items give 6 and 20 items give 5.
    /// </summary>
    private int CurrentMaxCountPages;
    /// <summary>
    /// In streaming mode, the page number of the next page to load on the right; it starts at 5
    /// after the first twenty items, so pages CurrentHead - 5 to CurrentHead - 1 are on screen.
    /// </summary>
    private int CurrentHead;
    //每帧滚动值
    private float perFrameScrollValue;
    /// <summary>
    /// Busy guard for page swaps: 1 means idle, 2 means a swap is running, and Update does nothing
    /// unless it is 1.
    /// </summary>
    private int addFlag = 1;
    //列表是否被初始化
    private bool equipListHadInit;
    
    private UILabel page;

    /// <summary>
    /// Type filter set by Tab; 0 keeps every item, and any other value keeps only items whose
    /// config ztype matches.
    /// </summary>
    private int CurrentType;
    public Transform uiGrid;

    //存储所有的装备
    private List<EquipVO2> fullEquip;
    //当前装备记录（根据类型筛选得到）
    private List<EquipVO2> CurrentEquip;
    private static EquipControl ec;
    public static EquipControl Instance
    {
        get { return ec; }
    }
    /// <summary>
    /// Publishes the static instance and resolves the panel, grid and page label only while
    /// dragglePanel is still null. It then builds the list and sends InitUI to other scripts on
    /// this object, where a receiver is optional.
    /// </summary>
    protected override void InitData()
    {
        ec = this;
        
        if (dragglePanel == null)
        {
            dragglePanel = transform.Find("equipPanel/DraggablePanel").GetComponent<UIDraggablePanel>();
            grid = transform.Find("equipPanel/DraggablePanel/UIGrid").GetComponent<UIGrid>();
            page = transform.Find("equipPanel/Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }
        

        UpdateData();
        SendMessage("InitUI",SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        // Skips the frame while a page swap is marked busy.
        if (addFlag != 1) return;
        if (dynamicFlag)
        {
            // A frame counts as settled only when the panel has no momentum and the scroll value
            // equals the previous frame's value, so swaps and label changes never happen mid-drag.
            if (dragglePanel.currentMomentum.magnitude == 0)//静止状态
            {
                //水平方向的scrollValue
                float currentV = dragglePanel.horizontalScrollBar.scrollValue;
                if (currentV == perFrameScrollValue) //不是滚动状态
                {
                    // Near the right end: drop the leftmost page and load page CurrentHead. E.g.
                    // with 30 items and CurrentHead 5, pages 0-4 are shown; page 0 is destroyed,
                    // 24 < 30 so items 20-23 fill a new EquipListitem_5, and CurrentHead becomes
                    // 6.
                    if (currentV > 0.74f)
                    {
                        //向右滚动 移动一页
                        if (CurrentHead * 4 < CurrentEquip.Count && addFlag == 1)
                        {
                            addFlag = 2;
                            Loading.Instance.isLoading(true);
                            Transform transformPage = pages.First.Value;
                            pages.RemoveFirst();
                            // DestroyImmediate takes the page off the grid now rather than at
                            // frame end, so the Reposition in SetDrag lays out only the remaining
                            // pages.
                            DestroyImmediate(transformPage.gameObject);
                            transformPage = null;
                            // True when a full page of four items remains; otherwise the else
                            // branch fills only the leftover items of the last page, e.g. 30 items
                            // with CurrentHead 7 fill items 28 and 29.
                            if ((CurrentHead + 1) * 4 < CurrentEquip.Count)
                            {
                                //CurrentHead * 4 开始至(CurrentHead + 1) * 4结束
                                for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                                {
                                    CurrentMaxCountPages = (CurrentEquip.Count - 1) / 4 + 1;
                                    // i / 4 is integer division, so CeilToInt changes nothing and
                                    // the page number is simply i / 4.
                                    Transform page = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                                    if (page == null)
                                    {
                                        page = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                                        page.parent = uiGrid;
                                        page.localPosition = -Vector3.forward;
                                        page.localScale = Vector3.one;
                                        page.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                        pages.AddLast(page);
                                    }
                                    Transform child = page.Find("EquipAboutUI_" + i % 4);
                                    SetItem(CurrentEquip[i], child);
                                }
                            }
                            else
                            {
                                for (int i = CurrentHead * 4; i < CurrentEquip.Count; i++)
                                {
                                    CurrentMaxCountPages = (CurrentEquip.Count - 1) / 4 + 1;
                                    Transform page = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                                    if (page == null)
                                    {
                                        page = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                                        page.parent = uiGrid;
                                        page.localPosition = -Vector3.forward;
                                        page.localScale = Vector3.one;
                                        page.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                        pages.AddLast(page);
                                    }
                                    Transform child = page.Find("EquipAboutUI_" + i % 4);
                                    SetItem(CurrentEquip[i], child);
                                }
                            }
                            CurrentHead++;
                            SetDrag();
                            // Recentres the bar after the window moved by one page; about the
                            // fourth of five positions becomes the third, which shows the same
                            // page, and the next swap needs another drag toward an edge.
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            addFlag = 1;
                        }

                    }
                    else if (currentV < 0.26f)
                    {
                        //CurrentHead > 5是进行加载的必要条件 集合中要存储五个页
                        if (currentV < 0.26f && CurrentHead > 5 && addFlag == 1)
                        {
                            //向左滚动 移动一页
                            addFlag = 2;
                            Loading.Instance.isLoading(true);
                            //将后面的上移Value到前面，隐藏最后一页
                            //1获取最后一页
                            Transform transformPage = pages.Last.Value;
                            pages.RemoveLast();
                            DestroyImmediate(transformPage.gameObject);
                            transformPage = null;

                            //CurrentHead刚开始等于5，要获取第5页，又知CurrentHead是从第六页开始显示的，因此 CurrentHead - 1
                            //CurrentHead - 5 -1 * 4 第五页开始索引
                            for (int i = (CurrentHead - 5 - 1) * 4; i < (CurrentHead - 5) * 4; i++)
                            {
                                CurrentMaxCountPages = (CurrentEquip.Count - 1) / 4 + 1;
                                Transform page = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
                                if (page == null)
                                {
                                    page = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                                    page.parent = uiGrid;
                                    page.localPosition = -Vector3.forward;
                                    page.localScale = Vector3.one;
                                    page.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddFirst(page);
                                }
                                Transform child = page.Find("EquipAboutUI_" + i % 4);
                                SetItem(CurrentEquip[i], child);
                            }
                            CurrentHead--;
                            SetDrag();
                            dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                            dragglePanel.UpdateScrollbars(true);
                            Loading.Instance.isLoading(false);
                            addFlag = 1;
                        }
                    }

                    //什么时候页码加1。。。什么时候页码减一。。。
                    if (currentV == perFrameScrollValue)
                    {
                        // Turns the scroll value into a position 0-4 within the five-page window
                        // and adds the window's first page. E.g. CurrentHead 7 and scroll 0.5 give
                        // count 2 and label 2 + 1 + 2 = 5.
                        float difference = dragglePanel.horizontalScrollBar.scrollValue / 0.25f;
                        int count = Mathf.RoundToInt(difference);
                        page.text = ((CurrentHead - 5) + 1 + count).ToString() + "/" + CurrentMaxCountPages.ToString();
                    }
                }
            }
            // Stored for the next frame's settled test.
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            //静态的动态效果  只要有页面的存在，就要滚动
            if (pages.Count == 0) return;
            if (dragglePanel.currentMomentum.magnitude == 0)//静止状态
            {
                //水平方向的scrollValue
                float currentV = dragglePanel.horizontalScrollBar.scrollValue;
                if (currentV == perFrameScrollValue) //不是滚动状态
                {
                    // Spreads the scroll value across the built pages, e.g. 3 pages at scroll 0.5
                    // give number 1 and label 2.
                    int number = Mathf.RoundToInt((pages.Count - 1) * currentV);
                    page.text = (number + 1).ToString() + "/" + CurrentMaxCountPages.ToString();
                }
            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
    }

    /// <summary>
    /// Rebuilds the unfiltered list from the proxy and builds its first pages. Each comparator
    /// compares the second item's key with the first item's, which makes every group descending.
    /// Each comparison looks up config data for both items.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        Loading.Instance.isLoading(true);
        SchoolInfoVO proxy = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        fullEquip = new List<EquipVO2>();
        CurrentEquip = new List<EquipVO2>();
        List<EquipVO2> canUseEquip = new List<EquipVO2>();
        List<EquipVO2> unkownEquip = new List<EquipVO2>();

        //区分是否装备还有锁定
        foreach (EquipVO2 equip in proxy.equipList.Values)
        {
            if (equip.name == string.Empty)
            {
                unkownEquip.Add(equip);
            }
            else
            {
                canUseEquip.Add(equip);
            }
        }

        //未知的装备排序
        unkownEquip.Sort(delegate(EquipVO2 equip1, EquipVO2 equip2)
        {

            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        }
        );

        //已知的装备排序
        canUseEquip.Sort(delegate(EquipVO2 equip1, EquipVO2 equip2)
        {
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        }
        );

        fullEquip.AddRange(canUseEquip);
        fullEquip.AddRange(unkownEquip);

        CurrentEquip.AddRange(fullEquip);

        // Builds at most maxItem items, which is five pages; beyond that CurrentHead starts at 5
        // and Update loads the rest as the user scrolls.
        int maxInit = 0;
        if (fullEquip.Count > maxItem)
        {
            maxInit = maxItem;
            //页数
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4;
            }
            CurrentHead = 5;
        }
        else
        {
            maxInit = fullEquip.Count;
            //页数
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4;
            }
        }

        // Finds or creates the page for each item and fills its slot, e.g. item 9 goes to page 2,
        // slot 1.
        for (int i = 0; i < maxInit; i++)
        {
            Transform item = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
            if (item == null)
            {
                item = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                item.parent = uiGrid;
                item.localPosition = -Vector3.forward;
                item.localScale = Vector3.one;
                item.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(item);
            }
            Transform child = item.Find("EquipAboutUI_" + i % 4);
            SetItem(fullEquip[i], child);
        }
        SetDrag();
        // After a rebuild the label restarts at page 1.
        page.text = "1/" + CurrentMaxCountPages.ToString();
        if (fullEquip.Count > maxItem)
        {
            dynamicFlag = true;
        }
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Refills the built pages in place after the equipment data changed, keeping the scroll window
    /// where it is. It takes the lowest page number among uiGrid's children and looks up the item
    /// in that page's first slot. Filling restarts from that item's index in the old CurrentEquip,
    /// or from 0 if the item is gone. uiGrid must hold at least one page whose name ends in '_' and
    /// a number.
    /// </summary>
    public void Resposition()
    {
        int current = int.MaxValue;
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            int page = Convert.ToInt32(uiGrid.GetChild(i).name.Split('_')[1]);
            if (page < current)
            {
                current = page;
            }
        }

        Transform temp = uiGrid.Find("EquipListitem_" + current);

        Transform tempChild = temp.Find("EquipAboutUI_0");

        EquipVO2 temp_equip = (EquipVO2)tempChild.GetComponent<GUIItem>().GameProperty;
        int index = 0;

        //record_current标记当前应该抓去的CurrentEquip的起始位置
        //之所以找下标，因为移除的可能不是第一格可视的装备，也可能不是最后一个装备（当没有删除装备增加装备时,只是把删除的装备放置到队尾）
        if (CurrentEquip.Contains(temp_equip))
        {
            index = CurrentEquip.IndexOf(temp_equip);
        }

        SchoolInfoVO proxy = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        fullEquip.Clear();
        CurrentEquip.Clear();


        List<EquipVO2> canUseEquip = new List<EquipVO2>();
        List<EquipVO2> unkownEquip = new List<EquipVO2>();

        //区分是否装备还有锁定
        foreach (EquipVO2 equip in proxy.equipList.Values)
        {
            if (equip.name == string.Empty)
            {
                unkownEquip.Add(equip);
            }
            else
            {
                canUseEquip.Add(equip);
            }
        }

        //未知的装备排序
        unkownEquip.Sort(delegate(EquipVO2 equip1, EquipVO2 equip2)
        {

            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        }
        );

        //已知的装备排序
        canUseEquip.Sort(delegate(EquipVO2 equip1, EquipVO2 equip2)
        {
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (data2.pinZhi.CompareTo(data1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
            return data2.pinZhi.CompareTo(data1.pinZhi);
        }
        );

        fullEquip.AddRange(canUseEquip);
        fullEquip.AddRange(unkownEquip);

        // Applies the current Tab filter; a type of 0 keeps all items.
        foreach (EquipVO2 vo in fullEquip)
        {
            EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
            if (data.ztype == CurrentType || CurrentType == 0)
            {
                CurrentEquip.Add(vo);
            }
        }

        int loadPages = 0;
        int showPages = 0;
        // Pages needed for the new list: count / 4 rounded up, with 1 for an empty list.
        if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
        {
            loadPages = CurrentEquip.Count / 4 + 1;
        }
        else
        {
            loadPages = CurrentEquip.Count / 4;
        }

        // Pages to refill: 5 when the old total reached maxPage, otherwise the larger of the old
        // and new totals, so pages that lost items are blanked rather than left showing old
        // entries.
        if (CurrentMaxCountPages >= maxPage)
        {
            showPages = maxPage;
        }
        else
        {
            if (CurrentMaxCountPages > loadPages)
            {
                showPages = CurrentMaxCountPages;
            }
            else
            {
                showPages = loadPages;
            }
        }

        //比如98ge，往下应该是第三页，也就是含有EquipListitem_0、EquipListitem_4、EquipListitem_8
        for (int i = 0; i < showPages; i++)
        {
            // Page numbers continue from the first visible page, so the refill covers the window
            // on screen.
            temp = uiGrid.Find("EquipListitem_" + (current + i));
            if (temp == null)
            {
                temp = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                temp.parent = uiGrid;
                temp.localPosition = new Vector3(0, 0, -10);
                temp.localScale = Vector3.one;
                temp.name = "EquipListitem_" + (current + i);
                pages.AddLast(temp);
            }
            // Sets the name sort and asks the grid to reposition, so new pages are placed in
            // page-number order.
            grid.sortByCustom = sort;
            uiGrid.GetComponent<UIGrid>().repositionNow = true;

            for (int j = 0; j < 4; j++)
            {
                tempChild = temp.Find("EquipAboutUI_" + j % 4);
                if (index < CurrentEquip.Count)
                {
                    SetItem(CurrentEquip[index], tempChild);
                    index++;
                }
                else
                {
                    tempChild.Find("BgTexture").gameObject.SetActive(true);
                    tempChild.Find("info").gameObject.SetActive(false);
                }
            }
        }

        //检测背包是否为略多一行的6
        int now = Convert.ToInt32(page.text.Split('/')[0]);
        // Growing from exactly five to six pages switches to streaming mode, with the window at
        // pages 0-4.
        if (CurrentMaxCountPages == maxPage && loadPages == maxPage + 1)
        {
            CurrentMaxCountPages = loadPages;
            CurrentHead = 5;
            dynamicFlag = true;
        }
        //检测背包是否是减少到存在2行
        if (CurrentMaxCountPages == 6 && loadPages == 5 && now != CurrentMaxCountPages)
        {
            CurrentMaxCountPages = loadPages;
            dynamicFlag = false;
        }
        // The total can only grow in this step.
        if (loadPages > CurrentMaxCountPages)
        {
            CurrentMaxCountPages = loadPages;
        }
    }

    /// <summary>
    /// Binds one equipment entry to a slot. It stores the entry in the slot's GUIItem for later
    /// clicks and swaps the empty background for the info node. It points the forge and tip buttons
    /// at this object's handlers and fills labels and sprites from the entry and its config data.
    /// vo.listBasic needs at least one element, because the type and value labels read index 0.
    /// </summary>
    private void SetItem(EquipVO2 vo, Transform child)
    {
        EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
        child.GetComponent<GUIItem>().GameProperty = vo;
        child.Find("BgTexture").gameObject.SetActive(false);
        Transform forCount = child.Find("info");
        forCount.gameObject.SetActive(true);
        
        UIButtonMessage msg = forCount.FindChild("forgePanel").GetComponent<UIButtonMessage>();
        msg.target = this.gameObject;
        msg.functionName = "DaZaoButton";

        msg = forCount.FindChild("Box").GetComponent<UIButtonMessage>();
        msg.target = this.gameObject;
        msg.functionName = "ShowTips";

        msg = forCount.FindChild("equipCao/ButtonFind").GetComponent<UIButtonMessage>();
        msg.target = this.gameObject;
        msg.functionName = "ShowTips";

        UITools.SetUILabel3(forCount.FindChild("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(forCount.FindChild("LabelLevel"), vo.lv + "级");
        UITools.SetUISprite2(forCount.FindChild("Sprite (20)"), data.pinZhi);
        UITools.SetUISprite3(forCount.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
        UITools.SetUITexture(forCount.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        //圆形框
        if (data.suitID != -1)
        {
            UITools.SetUISprite6(forCount.FindChild("equipCao/taozhuang/kuang"), data.pinZhi);
            forCount.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
            forCount.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            UITools.SetUISprite(forCount.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
            forCount.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
            forCount.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
        }

        UITools.SetUILabel(forCount.FindChild("LabelType"), UITools.GetEquipAttributeInfo(vo.listBasic[0].typeAttr).show);
        UITools.SetUILabel(forCount.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(forCount.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        SetEquipType(forCount.FindChild("equipCao/Sprite (zhuangbei009)"), data.ztype);
        // An item with an empty name gets an empty label; any other item gets the localized prefix
        // followed by its name.
        string label = vo.name.Equals(string.Empty) ? string.Empty : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + vo.name;
        UITools.SetUILabel(forCount.FindChild("LabelEquip"), label);
        // An empty label also hides its background sprite; this method never turns that sprite
        // back on.
        if (label == null || label.Equals(string.Empty))
        {
            forCount.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the slot last opened for forging. currentTrans is the info node that DaZao
    /// recorded, and the slot above it gets the new entry in its GUIItem so later clicks use it.
    /// </summary>
    private void UpdateItem(EquipVO2 vo)
    {
        EquipData data = EquipConfigData.getSelf().getEquipData(vo.equipId);
        UITools.SetUILabel3(currentTrans.FindChild("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(currentTrans.FindChild("LabelLevel"), vo.lv + "级");
        UITools.SetUISprite2(currentTrans.FindChild("Sprite (20)"), data.pinZhi);
        UITools.SetUISprite3(currentTrans.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
        UITools.SetUITexture(currentTrans.FindChild("equipCao/Texture"), "Icons/icon/" + data.icon);
        if (data.suitID != -1)
        {
            UITools.SetUISprite6(currentTrans.FindChild("equipCao/taozhuang/kuang"), data.pinZhi);
            currentTrans.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
            currentTrans.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            UITools.SetUISprite(currentTrans.FindChild("equipCao/Sprite (MPXX0039)"), data.pinZhi);
            currentTrans.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
            currentTrans.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
        }

        UITools.SetUILabel(currentTrans.FindChild("LabelType"), UITools.GetEquipAttributeInfo(vo.listBasic[0].typeAttr).show);
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        SetEquipType(currentTrans.FindChild("equipCao/Sprite (zhuangbei009)"), data.ztype);

        string label = vo.name.Equals(string.Empty) ? string.Empty : FountController.instance.getInfo(FountController.instance.ZhuangBeiYu) + vo.name;
        UITools.SetUILabel(currentTrans.FindChild("LabelEquip"), label);
        if (label == null || label.Equals(string.Empty))
        {
            currentTrans.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        }
        UITools.SetUILabel(currentTrans.FindChild("LabelLevel"), vo.lv + "级");
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(currentTrans.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        currentTrans.parent.GetComponent<GUIItem>().GameProperty = vo;
    }

    /// <summary>
    /// Info node of the slot whose forge view DaZao last opened.
    /// </summary>
    private Transform currentTrans;
    /// <summary>
    /// Initialises the ForgeControl under this panel and hands it the target object and the clicked
    /// item's parent.
    /// </summary>
    protected override void ChangeUIFinish(GameObject gameObj, GameObject clickItemObj)
    {
        if (gameObj == null)
        {
            Debug.LogError("》》》》》》》》》》》》");
        }
        if (clickItemObj == null)
        {
            Debug.LogError(">>>>>>>>>>>>>>++++++");
        }
        transform.FindChild("forgePanel").GetComponent<ForgeControl>().Init();
        ForgeControl.Instance.UpdateData(gameObj, clickItemObj.transform.parent.gameObject);
    }

    /// <summary>
    /// The clicked tab's name must parse as the type number, with 0 meaning all types.
    /// </summary>
    private void Tab(GameObject gameObj)
    {
        CurrentType = Convert.ToInt32(gameObj.name);
        SetShowType(Convert.ToInt32(gameObj.name));
    }


    /// <summary>
    /// Removes every page, turns streaming off and refilters fullEquip, then rebuilds through
    /// InitItem.
    /// </summary>
    private void SetShowType(int type)
    {
        Loading.Instance.isLoading(true);
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform trans = uiGrid.GetChild(i);
            // Destroy only takes effect at the end of the frame, so the rebuild waits in a
            // coroutine; rebuilding at once would let uiGrid.Find return these old pages by name.
            Destroy(trans.gameObject);
        }
        pages.Clear();
        dynamicFlag = false;
        CurrentEquip.Clear();
        for (int i = 0; i < fullEquip.Count; i++)
        {
            EquipData data = EquipConfigData.getSelf().getEquipData(fullEquip[i].equipId);
            if (type == 0 || data.ztype == type)
            {
                CurrentEquip.Add(fullEquip[i]);
            }
        }
        StartCoroutine(InitItem(0.005f));
    }

    /// <summary>
    /// Orders pages by the number after the first '_' in their names. A name without '_' gets -1
    /// and sorts first, and a non-numeric part after '_' makes Convert.ToInt32 throw.
    /// </summary>
    int SortByName(Transform a, Transform b)
    {
        string temp = a.name;
        string[] arry1 = temp.Split('_');
        int aa = -1;
        if (arry1 != null && arry1.Length > 1)
        {
            aa = Convert.ToInt32(arry1[1]);
        }
        string temp2 = b.name;
        string[] arry2 = temp2.Split('_');
        int bb = -1;
        if (arry2 != null && arry2.Length > 1)
        {
            bb = Convert.ToInt32(arry2[1]);
        }

        return aa.CompareTo(bb);
    }

    /// <summary>
    /// Custom sort handed to UIGrid.sortByCustom; it sorts the list in place and returns the same
    /// list.
    /// </summary>
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(new Comparison<Transform>(SortByName));
        return tranforms;
    }

    /// <summary>
    /// Builds the first pages of the filtered list after a short delay, the same way UpdateData
    /// does for the full list.
    /// </summary>
    IEnumerator InitItem(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        int maxInit = 0;
        if (CurrentEquip.Count > maxItem)
        {
            maxInit = maxItem;
            //页数
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4;
            }
            CurrentHead = 5;
        }
        else
        {
            maxInit = CurrentEquip.Count;
            //页数
            if (CurrentEquip.Count % 4 != 0 || CurrentEquip.Count == 0)
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = CurrentEquip.Count / 4;
            }
        }
        for (int i = 0; i < maxInit; i++)
        {
            Transform item = uiGrid.Find("EquipListitem_" + Mathf.CeilToInt(i / 4));
            if (item == null)
            {
                item = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("UI/Equip/EquipListitem")))).transform;
                item.parent = uiGrid;
                item.localPosition = -Vector3.forward;
                item.localScale = Vector3.one;
                item.name = "EquipListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(item);
            }
            Transform child = item.Find("EquipAboutUI_" + i % 4);
            SetItem(CurrentEquip[i], child);
        }
        SetDrag();
        page.text = "1/" + CurrentMaxCountPages.ToString();
        if (CurrentEquip.Count > maxItem)
        {
            dynamicFlag = true;
        }
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Stops any active SpringPanel so it cannot keep moving the content, and sets the panel x and
    /// the clip x to opposite offsets. It then repositions the grid with the name sort, which is
    /// needed because pages added at the front are the newest children but must be laid out first.
    /// </summary>
    private void SetDrag()
    {
        SpringPanel springPanel = uiGrid.transform.parent.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            if (springPanel.enabled)
            {
                springPanel.enabled = false;
            }
        }
        UIGrid grids = uiGrid.GetComponent<UIGrid>();
        
        UIPanel uiPanel = grids.transform.parent.GetComponent<UIPanel>();
        Vector3 pos = uiPanel.transform.localPosition;
        uiPanel.transform.localPosition = new Vector3(-2.67f, pos.y, pos.z);

        Vector4 clip = uiPanel.clipRange;
        uiPanel.clipRange = new Vector4(2.67f, clip.y, clip.z, clip.w);

        //设置排序规则/每次更新内容后排下序
        grid.sortByCustom = sort;
        uiGrid.GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// Maps a ztype to the slot's type sprite name; types outside 1-5 leave an empty sprite name.
    /// </summary>
    public static void SetEquipType(Transform trans, int zType)
    {
        string str = string.Empty;
        switch (zType)
        {
            case 1:
                str = "zhuangbei010";
                break;
            case 2:
                str = "68";
                break;
            case 3:
                str = "68";
                break;
            case 4:
                str = "zhuangbei009";
                break;
            case 5:
                str = "68";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = str;
    }
    /// <summary>
    /// Returns the localized type name for ztype 1-5, or an empty string for any other value.
    /// </summary>
    public static string GetEquipType(int zType)
    {
        string str = string.Empty;
        switch (zType)
        {
            case 1:
                str = FountController.instance.getInfo(FountController.instance.BingQi);
                break;
            case 2:
                str = FountController.instance.getInfo(FountController.instance.TouShi);
                break;
            case 3:
                str = FountController.instance.getInfo(FountController.instance.FuShi);
                break;
            case 4:
                str = FountController.instance.getInfo(FountController.instance.ShiPing);
                break;
            case 5:
                str = FountController.instance.getInfo(FountController.instance.XieZi);
                break;
        }
        return str;
    }

    /// <summary>
    /// ButtonFind sits one level deeper than Box (info/equipCao/ButtonFind against info/Box), so it
    /// takes three parent steps instead of two to reach the slot's GUIItem. The tip gets a sell
    /// button that carries the entry and a forge button that carries the clicked object.
    /// </summary>
    private void ShowTips(GameObject gameObj)
    {
        object information = gameObj.name.Equals("ButtonFind") ? gameObj.transform.parent.parent.parent.GetComponent<GUIItem>().GameProperty :
            gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        if (information != null)
        {
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.ChuShou), new object[] { information }, ChuShou);
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.DaZhan), new object[] { gameObj }, DaZao);
            Tips.ShowTips(TipsBigType.ZhuangBie, information);
        }
    }

    /// <summary>
    /// Forwards to DaZao through the slot's Box, so both entry points resolve the forge panel the
    /// same way.
    /// </summary>
    private void DaZaoButton(GameObject gameObj)
    {
        DaZao(gameObj.transform.parent.FindChild("Box").gameObject);
    }

    /// <summary>
    /// v[0] must be the EquipVO2 that ShowTips registered; the sell dialog receives its equipId and
    /// onlyId.
    /// </summary>
    private void ChuShou(params object[] v)
    {
        Dictionary param = new Dictionary();
        param["equipId"] = ((EquipVO2)v[0]).equipId;
        param["onlyId"] = ((EquipVO2)v[0]).onlyId;
        TanChuKuangControl.Instance.Show(TanChuKuangType.SellEquip, param);
    }

    /// <summary>
    /// Finds forgePanel under the slot's info node from either Box or ButtonFind, switches to it,
    /// and records that info node for UpdateItem.
    /// </summary>
    private void DaZao(params object[] v)
    {
        GameObject gameObj = (GameObject)v[0];

        Transform currentEquipPanelTrans = gameObj.name.Equals("ButtonFind") ? gameObj.transform.parent.parent.FindChild("forgePanel") :
            gameObj.transform.parent.FindChild("forgePanel");
        ChangeUI(currentEquipPanelTrans.gameObject);
        currentTrans = currentEquipPanelTrans.parent;
    }

    /// <summary>
    /// Clears the UI manager's current view before the base close, then resets
    /// DiZiInfoPanel.IsDiZi.
    /// </summary>
    protected override void Close()
    {
        GUIManage.Instance.ClearNowShowUI();
        base.Close();
        
        DiZiInfoPanel.IsDiZi = false;
    }
}
