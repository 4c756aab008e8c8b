/*
 * Builds a catalogue window that lists every disciple, equipment, skill and formation entry from
 * the config tables. It marks which entries the server has recorded and which the player owns, and
 * opens a detail tip when an entry is clicked. InitData sorts each config table by quality and
 * then id, loads the player's owned collections from the hero proxy, creates one shared pool of
 * grid items sized for the largest table, and shows the disciple tab. Every tab reuses the same
 * pooled items: showTagItems hides the surplus, and upTagHaveUI fills the visible ones from the
 * sorted table, the server id lists and the owned collections. UpdateDataUI replaces the server id
 * lists and redraws the current tab, Tab switches tabs, and Click routes to the tip builders.
 */
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.game.common.game.model.vo.equip;
using game.facade;
using game.facade.data;
using PureMVC.Patterns;
using game.model.vo;
using game.facade.net;

public class WuLinPuController : GUIControl
{
    /// <summary>
    /// Set in init and cleared in OnDisable, so it is non-null only while an initialised window is
    /// enabled. Outside code can reach the public UpdateDataUI through it.
    /// </summary>
    public static WuLinPuController instance;
    private UnityEngine.Transform gridTrans;
    private UIDraggablePanel draggablePanel;

    /// <summary>
    /// Hero proxy data cast in getSchoolInfoV0; the four owned collections below are taken from it.
    /// </summary>
    private SchoolInfoVO info;

    /// <summary>
    /// Config entries for disciples keyed by id, refilled in quality order by diziPinZhiPaiXu. The
    /// matching transform dictionary maps the same id to the pooled grid item that shows it. The
    /// equipment, skill and formation pairs below follow the same scheme.
    /// </summary>
    private Dictionary<int, DiZiData> diZidataDic = new Dictionary<int, DiZiData>();
    private Dictionary<int, UnityEngine.Transform> diZiTransform = new Dictionary<int, UnityEngine.Transform>();

    private Dictionary<int, EquipData> zhuangBeidataDic = new Dictionary<int, EquipData>();
    private Dictionary<int, UnityEngine.Transform> zhuangBeiTransform = new Dictionary<int, UnityEngine.Transform>();

    private Dictionary<int, JiNengData> jiNengdataDic = new Dictionary<int, JiNengData>();
    private Dictionary<int, UnityEngine.Transform> jiNengTransform = new Dictionary<int, UnityEngine.Transform>();

    private Dictionary<int, ZhenFaData> zhenFadataDic = new Dictionary<int, ZhenFaData>();
    private Dictionary<int, UnityEngine.Transform> zhenFaTransform = new Dictionary<int, UnityEngine.Transform>();

    private UnityEngine.Transform uiItemOb;
    /// <summary>
    /// Pool of instantiated grid items shared by all four tabs. Index i holds the item for the i-th
    /// entry of whichever tab is showing.
    /// </summary>
    private List<UnityEngine.Transform> UiObs = new List<UnityEngine.Transform>();

    /// <summary>
    /// Largest of the four table sizes, computed in createWuLinPuItems. It is both the pool size
    /// and the upper bound that showTagItems accepts. It starts at 0 and is only ever raised.
    /// </summary>
    private int maxWuLinPuItems;
    /// <summary>
    /// Category of the tab on screen: 1 disciples, 2 equipment, 3 skills, 4 formations. These match
    /// WuLinPuItem.tag and WuLinPuUIInfo.tag.
    /// </summary>
    private int currentWuLinPuTag;
    /// <summary>
    /// Zero-based index of the last tab chosen in Tab (0 to 3), one less than currentWuLinPuTag for
    /// the same tab. It starts at 0 because the disciple tab is shown first.
    /// </summary>
    private int lastWuLinPuTag;

    //服务器发送过来的武林谱信息
    private List<int> wuLinPuDiZiIds = new List<int>();
    private List<int> wuLinPuJinnegIds = new List<int>();
    private List<int> wuLinPuZhuangBeiIds = new List<int>();
    private List<int> wuLinPuZhenFaIds = new List<int>();

    //已拥有的
    public Dictionary<int, HeroPlayerInfoVO> diZiList = new Dictionary<int, HeroPlayerInfoVO>();
    public Dictionary<long, EquipVO2> equipList = new Dictionary<long, EquipVO2>();
    public List<HeroPlayerSkillVO> skillList = new List<HeroPlayerSkillVO>();
    public Dictionary<long, ZhenFaInfoVO> zhenFaList = new Dictionary<long, ZhenFaInfoVO>();


    /// <summary>
    /// Order matters here. init finds the grid and sorts the tables, which createWuLinPuItems
    /// needs. getSchoolInfoV0 must run before diziUI so that ownership flags are known on the first
    /// draw. The server id lists are still empty at this point, so the first draw sends every
    /// disciple entry down the notHaveUpdate path. The notification goes out through the net facade
    /// only after the window is built.
    /// </summary>
    protected override void InitData()
    {
        init();
        getSchoolInfoV0();
        createWuLinPuItems(diZidataDic, zhuangBeidataDic, jiNengdataDic, zhenFadataDic);
        diziUI();
        NetFacade.GetInstance().SendNotification("CHAT_WULINPU");
    }
    public void InitAndData(object data)
    {

    }
    public override void UpdateData(params object[] v)
    {

    }
    /// <summary>
    /// Must run before createWuLinPuItems, which parents items under gridTrans and walks the sorted
    /// dictionaries. If "WuLinPu/UIGrid" is not found, FindChild yields null and reading .transform
    /// from it throws.
    /// </summary>
    private void init()
    {
        instance = this;

        gridTrans = base.transform.FindChild("WuLinPu/UIGrid").transform;
        draggablePanel = base.transform.FindChild("WuLinPu").GetComponent<UIDraggablePanel>();

        diziPinZhiPaiXu(DiZiCofigData.getSelf().dataDic);
        zhuangbeiPinZhiPaiXu(EquipConfigData.getSelf().dataDic);
        jinengPinZhiPaiXu(JiNengConfigData.getSelf().dataDic);
        zhenFaPinZhiPaiXu(ZhenFaConfigData.getSelf().dataDic);
        lastWuLinPuTag = 0;
    }

    /// <summary>
    /// Clearing the static here keeps callers from reaching a disabled window through instance.
    /// </summary>
    private void OnDisable()
    {
        instance = null;
    }

    /// <summary>
    /// Rebuilds diZidataDic from the given config table, ordered by quality descending and then by
    /// id descending. Example: {id 3, q 2}, {id 5, q 4} and {id 7, q 2} end up in the order 5, 7,
    /// 3. A null or empty source returns early and leaves diZidataDic unchanged.
    /// </summary>
    private void diziPinZhiPaiXu(Dictionary<int, DiZiData> diziDataDic)
    {
        if (diziDataDic == null || diziDataDic.Count == 0)
        {
            return;
        }

        // Values are copied into a list because a dictionary has no sort of its own.
        List<DiZiData> sortList = new List<DiZiData>();
        foreach (DiZiData diziData in diziDataDic.Values)
        {
            sortList.Add(diziData);
        }

        // Comparing the second item against the first gives descending order; the id comparison
        // only breaks ties between equal qualities.
        sortList.Sort((DiZiData dizidata1, DiZiData dizidata2) =>
        {
            if (dizidata2.quality.CompareTo(dizidata1.quality) == 0)
            {
                return dizidata2.id.CompareTo(dizidata1.id);
            }

            return dizidata2.quality.CompareTo(dizidata1.quality);
        });

        // Entries are cleared and re-added in sorted order so that enumerating the dictionary, as
        // createWuLinPuItems and upTagHaveUI do, visits them in that order. Add throws
        // ArgumentException if two values carry the same id.
        if (diZidataDic.Count > 0)
        {
            diZidataDic.Clear();
        }


        for (int i = 0, len = sortList.Count; i < len; i++)
        {
            diZidataDic.Add(sortList[i].id, sortList[i]);
        }
    }

    /// <summary>
    /// Same scheme as diziPinZhiPaiXu, applied to equipment. It sorts by pinZhi descending and then
    /// id descending, into zhuangBeidataDic.
    /// </summary>
    private void zhuangbeiPinZhiPaiXu(Dictionary<int, EquipData> zhuangbeiDataDic)
    {
        if (zhuangbeiDataDic == null || zhuangbeiDataDic.Count == 0)
        {
            return;
        }

        List<EquipData> sortList = new List<EquipData>();
        foreach (EquipData zhuangbeiData in zhuangbeiDataDic.Values)
        {
            sortList.Add(zhuangbeiData);
        }

        // The equality test compares item1 to item2 while the ordering compares item2 to item1.
        // Equality is symmetric, so the result is still quality descending with id descending as
        // the tie-break.
        sortList.Sort((EquipData item1, EquipData item2) =>
        {
            if (item1.pinZhi.CompareTo(item2.pinZhi) == 0)
            {
                return item2.id.CompareTo(item1.id);
            }

            return item2.pinZhi.CompareTo(item1.pinZhi);
        });

        if (zhuangBeidataDic.Count > 0)
        {
            zhuangBeidataDic.Clear();
        }


        for (int i = 0, len = sortList.Count; i < len; i++)
        {
            zhuangBeidataDic.Add(sortList[i].id, sortList[i]);
        }
    }

    /// <summary>
    /// Same scheme for skills, ordered on the pingZhi field and written into jiNengdataDic.
    /// </summary>
    private void jinengPinZhiPaiXu(Dictionary<int, JiNengData> jinengDataDic)
    {
        if (jinengDataDic == null || jinengDataDic.Count == 0)
        {
            return;
        }

        List<JiNengData> sortList = new List<JiNengData>();
        foreach (JiNengData jinengData in jinengDataDic.Values)
        {
            sortList.Add(jinengData);
        }

        sortList.Sort((JiNengData item1, JiNengData item2) =>
        {
            if (item1.pingZhi.CompareTo(item2.pingZhi) == 0)
            {
                return item2.id.CompareTo(item1.id);
            }

            return item2.pingZhi.CompareTo(item1.pingZhi);
        });

        if (jiNengdataDic.Count > 0)
        {
            jiNengdataDic.Clear();
        }

        for (int i = 0, len = sortList.Count; i < len; i++)
        {
            jiNengdataDic.Add(sortList[i].id, sortList[i]);
        }
    }

    /// <summary>
    /// Same scheme for formations, ordered on pinZhi and written into zhenFadataDic.
    /// </summary>
    private void zhenFaPinZhiPaiXu(Dictionary<int, ZhenFaData> zhenfaDataDic)
    {
        if (zhenfaDataDic == null || zhenfaDataDic.Count == 0)
        {
            return;
        }

        List<ZhenFaData> sortList = new List<ZhenFaData>();
        foreach (ZhenFaData zhenfaData in zhenfaDataDic.Values)
        {
            sortList.Add(zhenfaData);
        }

        sortList.Sort((ZhenFaData item1, ZhenFaData item2) =>
        {
            if (item1.pinZhi.CompareTo(item2.pinZhi) == 0)
            {
                return item2.id.CompareTo(item1.id);
            }

            return item2.pinZhi.CompareTo(item1.pinZhi);
        });

        if (zhenFadataDic.Count > 0)
        {
            zhenFadataDic.Clear();
        }

        for (int i = 0, len = sortList.Count; i < len; i++)
        {
            zhenFadataDic.Add(sortList[i].id, sortList[i]);
        }
    }

    /// <summary>
    /// Creates one pooled grid item per slot of the largest table, then maps each table's ids onto
    /// the pool by position, in sorted enumeration order. Example: 30 disciples, 50 equipment, 20
    /// skills and 10 formations give 50 items; disciple ids take items 0 to 29 and formation ids
    /// take items 0 to 9. Every Add throws on an id that is already mapped, so a second run on the
    /// same window would fail.
    /// </summary>
    private void createWuLinPuItems(Dictionary<int, DiZiData> diziDataDic, Dictionary<int, EquipData> zhuangbeiDataDic, Dictionary<int, JiNengData> jinengDataDic, Dictionary<int, ZhenFaData> zhenfaDataDic)
    {
        if (diziDataDic.Count > maxWuLinPuItems)
        {
            maxWuLinPuItems = diziDataDic.Count;
        }

        if (zhuangbeiDataDic.Count > maxWuLinPuItems)
        {
            maxWuLinPuItems = zhuangbeiDataDic.Count;
        }

        if (jinengDataDic.Count > maxWuLinPuItems)
        {
            maxWuLinPuItems = jinengDataDic.Count;
        }

        if (zhenfaDataDic.Count > maxWuLinPuItems)
        {
            maxWuLinPuItems = zhenfaDataDic.Count;
        }

        int i = 0;
        // The prefab is loaded once and cloned for each slot.
        GameObject uiItemOb1 = Resources.Load("UI/WuLinPu/WuLinPuItem") as GameObject;
        for (; i < maxWuLinPuItems; i++)
        {
            UnityEngine.Transform uiItemTrans = (GameObject.Instantiate(uiItemOb1) as GameObject).transform;
            // Each item is parented under the grid with position and scale reset. Final placement
            // comes from the UIGrid.Reposition call that each tab makes after showing its items.
            uiItemTrans.parent = gridTrans;
            uiItemTrans.localPosition = UnityEngine.Vector3.zero;
            uiItemTrans.localScale = UnityEngine.Vector3.one;
            // The suffix is the pool index, e.g. "WuLinPuItem_7" for UiObs[7].
            uiItemTrans.name = "WuLinPuItem_" + i;
            UiObs.Add(uiItemTrans);
        }

        // i is reset before each table so every category starts at pool item 0. The pool is large
        // enough because maxWuLinPuItems is at least each table's count.
        i = 0;
        foreach (KeyValuePair<int, DiZiData> kvp in diziDataDic)
        {
            diZiTransform.Add(kvp.Key, UiObs[i]);
            i++;
        }

        i = 0;
        foreach (KeyValuePair<int, EquipData> kvp in zhuangbeiDataDic)
        {
            zhuangBeiTransform.Add(kvp.Key, UiObs[i]);
            i++;
        }

        i = 0;
        foreach (KeyValuePair<int, JiNengData> kvp in jinengDataDic)
        {
            jiNengTransform.Add(kvp.Key, UiObs[i]);
            i++;
        }

        i = 0;
        foreach (KeyValuePair<int, ZhenFaData> kvp in zhenfaDataDic)
        {
            zhenFaTransform.Add(kvp.Key, UiObs[i]);
            i++;
        }
    }

    /// <summary>
    /// Activates the first count pooled items and deactivates the rest, toggling only items whose
    /// state differs. A count above the pool size, or below zero, returns without change. Example:
    /// with a pool of 50 and a count of 30, items 0 to 29 are shown and 30 to 49 are hidden.
    /// </summary>
    private void showTagItems(int count)
    {
        if (count > maxWuLinPuItems || count < 0)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            if (!UiObs[i].active)
            {
                UiObs[i].gameObject.SetActive(true);
            }
        }

        for (int i = count; i < maxWuLinPuItems; i++)
        {
            if (UiObs[i].active)
            {
                UiObs[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the disciple tab. It sizes the visible pool to the disciple table, records tag 1,
    /// re-lays out the grid, resets the panel's scroll position and scrollbars, and refreshes the
    /// items. currentWuLinPuTag must be set before upTagHaveUI, which switches on it. The three
    /// methods below do the same for tags 2, 3 and 4.
    /// </summary>
    private void diziUI()
    {
        showTagItems(diZidataDic.Count);
        currentWuLinPuTag = 1;
        gridTrans.GetComponent<UIGrid>().Reposition();

        draggablePanel.ResetPosition();
        draggablePanel.UpdateScrollbars(true);

        upTagHaveUI();

    }

    private void zhuangBeiUI()
    {
        showTagItems(zhuangBeidataDic.Count);
        currentWuLinPuTag = 2;
        gridTrans.GetComponent<UIGrid>().Reposition();

        draggablePanel.ResetPosition();
        draggablePanel.UpdateScrollbars(true);

        upTagHaveUI();

    }

    private void jiNengUI()
    {
        showTagItems(jiNengdataDic.Count);
        currentWuLinPuTag = 3;
        gridTrans.GetComponent<UIGrid>().Reposition();

        draggablePanel.ResetPosition();
        draggablePanel.UpdateScrollbars(true);

        upTagHaveUI();

    }

    private void zhenFaUI()
    {
        showTagItems(zhenFadataDic.Count);
        currentWuLinPuTag = 4;
        gridTrans.GetComponent<UIGrid>().Reposition();

        draggablePanel.ResetPosition();
        draggablePanel.UpdateScrollbars(true);

        upTagHaveUI();
    }

    /// <summary>
    /// 由服务器传过来，传上武林谱已拥有的东西
    /// </summary>
    /// <param name="d">武林谱有的信息</param>
    public void UpdateDataUI(List<WuLinPuItem> d)
    {
        // Splits the server list into the four id lists by tag: 1 disciples, 2 equipment, 3
        // skills, 4 formations. Items with any other tag are ignored. The lists are cleared first,
        // so each call replaces rather than adds. On null or empty input the method returns before
        // upTagHaveUI, so the items on screen keep their current state until a tab change redraws
        // them.
        wuLinPuDiZiIds.Clear();
        wuLinPuJinnegIds.Clear();
        wuLinPuZhuangBeiIds.Clear();
        wuLinPuZhenFaIds.Clear();
        if (d == null || d.Count == 0)
        {
            return;
        }

        foreach (WuLinPuItem item in d)
        {
            switch (item.tag)
            {
                case 1:
                    wuLinPuDiZiIds.Add(item.id);
                    break;
                case 2:
                    wuLinPuZhuangBeiIds.Add(item.id);
                    break;
                case 3:
                    wuLinPuJinnegIds.Add(item.id);
                    break;
                case 4:
                    wuLinPuZhenFaIds.Add(item.id);
                    break;
            }
        }

        upTagHaveUI();
    }

    //将后来的数据更新到武林谱
    private void upTagHaveUI()
    {
        // Redraws every entry of the current tab. An entry whose id is in that category's server
        // list gets a WuLinPuUIInfo with have = 1, its name, quality frame and icon path, and
        // possess = 1 when the player owns it. That info is wrapped under "data" and passed, with
        // this window's GameObject, to the pooled item's haveUpdate. Every other entry gets
        // notHaveUpdate. Ownership is checked per tab: disciples by key in diZiList, equipment
        // through getEquipVO2ByEquipId, skills and formations by orderId.
        switch (currentWuLinPuTag)
        {
            case 1:
                foreach (KeyValuePair<int, DiZiData> kvp in diZidataDic)
                {
                    // List.Contains is a linear scan, so this check costs one pass over the server
                    // list for every entry.
                    if (wuLinPuDiZiIds.Contains(kvp.Key))
                    {
                        UnityEngine.Transform trans = diZiTransform[kvp.Key];
                        DiZiData diziData = kvp.Value;
                        WuLinPuUIInfo wuLinPuInfo = new WuLinPuUIInfo();
                        wuLinPuInfo.tag = currentWuLinPuTag;
                        wuLinPuInfo.id = kvp.Key;
                        wuLinPuInfo.name = diziData.name;
                        // The quality frame is set directly on the pooled item's
                        // "Group2/Slot1/pinzhi" child rather than passed through the info object.
                        UITools.SetUISprite4(trans.FindChild("Group2/Slot1/pinzhi"), diziData.quality);
                        // Disciple icons sit in a folder per showId: showId 12 gives
                        // "role/12/12_touxiang".
                        wuLinPuInfo.iconPath = "role/" + diziData.showId + "/" + diziData.showId + "_touxiang";
                        wuLinPuInfo.have = 1;


                        if (diZiList.ContainsKey(kvp.Key))
                        {
                            wuLinPuInfo.possess = 1;
                        }
                        else
                        {
                            wuLinPuInfo.possess = 0;
                        }

                        // "data" is the key that Click reads back.
                        Dictionary param = new Dictionary();
                        param.Add("data", wuLinPuInfo);

                        trans.GetComponent<WuLinPuItemController>().haveUpdate(param, base.gameObject);
                    }
                    else
                    {
                        // Indexing the transform map cannot miss, because createWuLinPuItems
                        // mapped every id of diZidataDic.
                        diZiTransform[kvp.Key].GetComponent<WuLinPuItemController>().notHaveUpdate();
                    }
                }
                break;
            case 2:
                foreach (KeyValuePair<int, EquipData> kvp in zhuangBeidataDic)
                {
                    if (wuLinPuZhuangBeiIds.Contains(kvp.Key))
                    {
                        UnityEngine.Transform trans = zhuangBeiTransform[kvp.Key];
                        EquipData equipData = kvp.Value;
                        WuLinPuUIInfo wuLinPuInfo = new WuLinPuUIInfo();
                        wuLinPuInfo.tag = currentWuLinPuTag;
                        wuLinPuInfo.id = kvp.Key;
                        wuLinPuInfo.name = equipData.name;
                        UITools.SetUISprite4(trans.FindChild("Group2/Slot1/pinzhi"), equipData.pinZhi);
                        wuLinPuInfo.iconPath = "Icons/icon/" + equipData.icon;
                        wuLinPuInfo.have = 1;


                        // Matched by config id against EquipVO2.equipId, because equipList is
                        // keyed by a long rather than by config id.
                        if (getEquipVO2ByEquipId(kvp.Value.id) != null)
                        {
                            wuLinPuInfo.possess = 1;
                        }
                        else
                        {
                            wuLinPuInfo.possess = 0;
                        }

                        Dictionary param = new Dictionary();
                        param.Add("data", wuLinPuInfo);

                        trans.GetComponent<WuLinPuItemController>().haveUpdate(param, base.gameObject);
                    }
                    else
                    {
                        zhuangBeiTransform[kvp.Key].GetComponent<WuLinPuItemController>().notHaveUpdate();
                    }
                }
                break;
            case 3:
                foreach (KeyValuePair<int, JiNengData> kvp in jiNengdataDic)
                {
                    if (wuLinPuJinnegIds.Contains(kvp.Key))
                    {
                        UnityEngine.Transform trans = jiNengTransform[kvp.Key];
                        JiNengData jinengData = kvp.Value;
                        WuLinPuUIInfo wuLinPuInfo = new WuLinPuUIInfo();
                        wuLinPuInfo.tag = currentWuLinPuTag;
                        wuLinPuInfo.id = kvp.Key;
                        wuLinPuInfo.name = jinengData.name;
                        UITools.SetUISprite4(trans.FindChild("Group2/Slot1/pinzhi"), jinengData.pingZhi);
                        wuLinPuInfo.iconPath = "Icons/icon/" + jinengData.tuBiao;
                        wuLinPuInfo.have = 1;

                        // possess starts at 0 and is set to 1 by the first owned skill whose
                        // orderId equals the config id.
                        wuLinPuInfo.possess = 0;

                        foreach (HeroPlayerSkillVO skill in skillList)
                        {
                            if (skill.orderId == kvp.Key)
                            {
                                wuLinPuInfo.possess = 1;
                                break;
                            }
                        }

                        Dictionary param = new Dictionary();
                        param.Add("data", wuLinPuInfo);

                        trans.GetComponent<WuLinPuItemController>().haveUpdate(param, base.gameObject);
                    }
                    else
                    {
                        jiNengTransform[kvp.Key].GetComponent<WuLinPuItemController>().notHaveUpdate();
                    }
                }
                break;
            case 4:
                foreach (KeyValuePair<int, ZhenFaData> kvp in zhenFadataDic)
                {
                    if (wuLinPuZhenFaIds.Contains(kvp.Key))
                    {
                        UnityEngine.Transform trans = zhenFaTransform[kvp.Key];
                        ZhenFaData zhenFaData = kvp.Value;
                        WuLinPuUIInfo wuLinPuInfo = new WuLinPuUIInfo();
                        wuLinPuInfo.tag = currentWuLinPuTag;
                        wuLinPuInfo.id = kvp.Key;
                        wuLinPuInfo.name = zhenFaData.name;
                        UITools.SetUISprite4(trans.FindChild("Group2/Slot1/pinzhi"), zhenFaData.pinZhi);
                        wuLinPuInfo.iconPath = "Icons/icon/" + zhenFaData.icon;
                        wuLinPuInfo.have = 1;

                        wuLinPuInfo.possess = 0;

                        // Owned formations are matched on orderId, not on the long key of
                        // zhenFaList.
                        foreach (KeyValuePair<long, ZhenFaInfoVO> _kvp in zhenFaList)
                        {
                            if (_kvp.Value.orderId == kvp.Key)
                            {
                                wuLinPuInfo.possess = 1;
                                break;
                            }
                        }

                        Dictionary param = new Dictionary();
                        param.Add("data", wuLinPuInfo);

                        trans.GetComponent<WuLinPuItemController>().haveUpdate(param, base.gameObject);
                    }
                    else
                    {
                        zhenFaTransform[kvp.Key].GetComponent<WuLinPuItemController>().notHaveUpdate();
                    }
                }
                break;
        }
    }

    //这个方法是点击选项卡的时候才被调用的，主要控制内容的切换
    private void Tab(GameObject go)
    {
        // Parses the tab index from the clicked object's name after its first underscore: "Tab_2"
        // gives 2, which opens the skill tab (tag 3). A name without an underscore, or with a
        // non-numeric part, throws. Clicking the tab already shown does nothing, because
        // lastWuLinPuTag already matches. The loading indicator is switched on and off around the
        // redraw, which runs synchronously.
        switch (int.Parse(go.name.Split(new char[] { '_' })[1]))
        {
            case 0:
                if (lastWuLinPuTag != 0)
                {
                    Loading.Instance.isLoading(true);
                    diziUI();
                    lastWuLinPuTag = 0;
                    Loading.Instance.isLoading(false);
                }
                break;
            case 1:
                if (lastWuLinPuTag != 1)
                {
                    Loading.Instance.isLoading(true);
                    zhuangBeiUI();
                    lastWuLinPuTag = 1;
                    Loading.Instance.isLoading(false);
                }
                break;
            case 2:
                if (lastWuLinPuTag != 2)
                {
                    Loading.Instance.isLoading(true);
                    jiNengUI();
                    lastWuLinPuTag = 2;
                    Loading.Instance.isLoading(false);
                }
                break;
            case 3:
                if (lastWuLinPuTag != 3)
                {
                    Loading.Instance.isLoading(true);
                    zhenFaUI();
                    lastWuLinPuTag = 3;
                    Loading.Instance.isLoading(false);
                }
                break;
        }
    }


    //武林谱每一个item被点击，显示对应的tips
    private void Click(Dictionary d)
    {
        // Reads back the WuLinPuUIInfo that upTagHaveUI stored under "data" and dispatches on its
        // tag. For disciples, possess = 1 selects the overload that also receives the owned
        // HeroPlayerInfoVO. Equipment, skills and formations make that choice inside their own tip
        // methods.
        WuLinPuUIInfo wuLinPuInfo = (WuLinPuUIInfo)d["data"];
        switch (wuLinPuInfo.tag)
        {
            case 1:
                if (wuLinPuInfo.possess == 1)
                {
                    diZiTips(diZidataDic[wuLinPuInfo.id], GetDiZiInfo(wuLinPuInfo.id));
                }
                else
                {
                    diZiTips(diZidataDic[wuLinPuInfo.id]);
                }
                break;
            case 2:
                zhuangBeiTips(wuLinPuInfo);
                break;
            case 3:
                jiNengTips(wuLinPuInfo);
                break;
            case 4:
                zhenFaTips(wuLinPuInfo);
                break;
        }
    }

    //点击地资的item显示点击的那个地资信息
    private void diZiTips(DiZiData diziData, HeroPlayerInfoVO vo)
    {
        // The tip window is requested first, and only then filled through TipsDiZi.instance with
        // the config entry and the owned record.
        GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0, 0, -50));


        TipsDiZi.instance.diZiTips(diziData, vo);
    }

    //点击地资的item显示点击的那个地资信息（该地资没有被拥有）
    private void diZiTips(DiZiData diziData)
    {
        GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0, 0, -50));
        TipsDiZi.instance.diZiTips(diziData);
    }

    //根据地资id获取主角拥有的地资
    private HeroPlayerInfoVO GetDiZiInfo(int id)
    {
        // The indexer throws KeyNotFoundException for an id the player does not own. Click calls
        // this only when possess is 1, which upTagHaveUI set from diZiList.ContainsKey.
        return diZiList[id];

    }

    private void getSchoolInfoV0()
    {
        // The proxy data is cast to SchoolInfoVO. The four fields then refer to the same
        // collection objects as info, so later changes made through info are visible here without
        // reloading.
        info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        diZiList = info.diZiList;
        equipList = info.equipList;
        skillList = info.skillList;
        zhenFaList = info.zhenFaList;
    }

    //实例化prefab
    private UnityEngine.Transform createIips(string path)
    {
        // Each call instantiates a new copy of the prefab at path, parents it to this window, and
        // places it at z = -40 with unit scale. Nothing here destroys earlier copies.
        UnityEngine.Transform inst = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(path))).transform;
        inst.parent = base.transform;
        inst.localPosition = new Vector3(0, 0, -40);
        inst.localScale = UnityEngine.Vector3.one;

        return inst;
    }

    //点击装备的item显示对应装备的属性详情
    private void zhuangBeiTips(WuLinPuUIInfo wuLinPuInfo)
    {
        // possess decides which layout is built. The owned layout shows the player's level and
        // rolled values; the other shows level 1 and values derived from the config.
        if (wuLinPuInfo.possess == 1)
        {
            zhuangBeiHaveTips(getEquipVO2ByEquipId(wuLinPuInfo.id), zhuangBeidataDic[wuLinPuInfo.id]);
        }
        else
        {
            zhuangBeiNotHaveTips(zhuangBeidataDic[wuLinPuInfo.id]);
        }
    }

    //根据装备数据id查询该装备数据
    private EquipVO2 getEquipVO2ByEquipId(int id)
    {
        // Linear scan returning the first owned item whose equipId matches, or null when none
        // does. The possess flag in upTagHaveUI depends on that null.
        foreach (KeyValuePair<long, EquipVO2> _kvp in equipList)
        {
            if (_kvp.Value.equipId == id)
            {
                return _kvp.Value;
            }
        }

        return null;
    }

    //拥有的装备
    private void zhuangBeiHaveTips(EquipVO2 vo, EquipData ed)
    {
        // Fills the equipment tip prefab from both the config entry (ed) and the owned item (vo).
        UnityEngine.Transform trans = createIips("UI/WuLinPu/TipsEquip");

        UITools.SetUILabel(trans.FindChild("LabelName"), ed.name);
        UITools.SetUITexture(trans.FindChild("slot1/Texture"), "Icons/icon/" + ed.icon);
        UITools.SetUILabel(trans.FindChild("miaoshu"), ed.desc);
        UITools.SetUILabel(trans.FindChild("FenLei/Label"), EquipControl.GetEquipType(ed.ztype));
        UITools.SetUILabel(trans.FindChild("Value2"), vo.lv + "级");

        // shuXingDef is split on ':' and its first part is the attribute key looked up for the
        // title. zhuangBeiNotHaveTips reads the part after ':' as a "min_max" pair.
        UITools.SetUILabel(trans.FindChild("Title1"), ShuXingJianSuoConfigData.getSelf().data[ed.shuXingDef.Split(new char[] { ':' })[0]].show + ":");
        // The base value comes from the first entry of vo.listBasic, rounded to the nearest
        // integer.
        UITools.SetUILabel(trans.FindChild("Value1"), "+" + Mathf.RoundToInt(System.Convert.ToSingle(vo.listBasic[0].valueAttr)));

        // Both extra-attribute slots default to "无". Appended attributes overwrite them in order:
        // the first goes into Value3 and the second into Value4.
        UITools.SetUILabel(trans.FindChild("Value3"), "无");
        UITools.SetUILabel(trans.FindChild("Value4"), "无");

        for (int i = 0; i < vo.listAppend.Count; i++)
        {
            Attribute attribute = vo.listAppend[i];
            ShuXingJianSuoData shuXingJianSuoData = UITools.GetEquipAttributeInfo(attribute.typeAttr);
            // Percentage attributes are multiplied by 100, so a stored 0.05 reads "5%"; other
            // attributes are printed as stored.
            string text = shuXingJianSuoData.show + "+" + (shuXingJianSuoData.isPer ? System.Convert.ToSingle(attribute.valueAttr) * 100 + "%" : attribute.valueAttr);


            UITools.SetUILabel(trans.FindChild("Value" + (3 + i)), text);
        }

        UITools.SetPinJi(trans.FindChild("PinJi"), ed.pinZhi);
        UITools.SetUISprite4(trans.Find("slot1/Sprite (MPXX0039)"), ed.pinZhi);
        // Growth is rounded to two decimals, so 1.234 shows as 1.23.
        UITools.SetUILabel(trans.FindChild("Label1"), "初始" + vo.chushi + " " + "成长" + System.Math.Round(System.Convert.ToSingle(vo.chengzhang), 2));


        // ShenJia is computed from the config string at the owned item's level, with multiplier 1.
        UITools.SetUILabel(trans.FindChild("ShenJia"), UITools.GetShenJia(ed.shenJia, vo.lv, 1).ToString());

    }

    //没有拥有的装备
    private void zhuangBeiNotHaveTips(EquipData ed)
    {
        UnityEngine.Transform trans = createIips("UI/WuLinPu/TipsEquip");

        UITools.SetUILabel(trans.FindChild("LabelName"), ed.name);
        UITools.SetUITexture(trans.FindChild("slot1/Texture"), "Icons/icon/" + ed.icon);
        UITools.SetUILabel(trans.FindChild("miaoshu"), ed.desc);
        UITools.SetUILabel(trans.FindChild("FenLei/Label"), EquipControl.GetEquipType(ed.ztype));
        // An unowned item is always shown at level 1.
        UITools.SetUILabel(trans.FindChild("Value2"), 1 + "级");

        UITools.SetUILabel(trans.FindChild("Title1"), ShuXingJianSuoConfigData.getSelf().data[ed.shuXingDef.Split(new char[] { ':' })[0]].show + ":");
        // With shuXingDef "key:10_20" the bounds are 10 and 20. UnityEngine.Random.Range with int
        // arguments excludes the upper bound, so the shown value is 10 to 19 and may differ each
        // time the tip opens.
        int value1 = UnityEngine.Random.Range(int.Parse(ed.shuXingDef.Split(new char[] { ':' })[1].Split(new char[] { '_' })[0]), int.Parse(ed.shuXingDef.Split(new char[] { ':' })[1].Split(new char[] { '_' })[1]));
        UITools.SetUILabel(trans.FindChild("Value1"), "+" + value1);



        UITools.SetUILabel(trans.FindChild("Value3"), "无");
        UITools.SetUILabel(trans.FindChild("Value4"), "无");

        UITools.SetPinJi(trans.FindChild("PinJi"), ed.pinZhi);
        UITools.SetUISprite4(trans.Find("slot1/Sprite (MPXX0039)"), ed.pinZhi);
        // The same rolled value is reused as the initial value. Growth is the part of chengZhang
        // after its first '_'.
        UITools.SetUILabel(trans.FindChild("Label1"), "初始" + value1 + " " + "成长" + System.Math.Round(System.Convert.ToSingle(ed.chengZhang.Split(new char[] { '_' })[1]), 2));


        // ShenJia is computed at level 1.
        UITools.SetUILabel(trans.FindChild("ShenJia"), UITools.GetShenJia(ed.shenJia, 1, 1).ToString());
    }

    //没有拥有的技能
    private void JiNengNotHaveTips(JiNengData jineng)
    {
        // Builds the skill tip for a skill the player does not own, using config values only and
        // level 1.
        UnityEngine.Transform prefab = createIips("UI/WuLinPu/TipsJiNeng");

        //武技的品质颜色
        prefab.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jineng.pingZhi) + jineng.name + "[-]";
        // Qualities above 1 get a white outline on the coloured name; others get black.
        if (jineng.pingZhi > 1)
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        //武技图标
        prefab.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + jineng.tuBiao) as Texture2D;

        //武技品阶
        UITools.SetPinJi(prefab.transform.Find("Sprite (18)"), jineng.pingZhi);

        //武技类型
        SetWuXueType1(prefab.transform.Find("Sprite (68)"), jineng.leiXing1);
        UITools.SetUISprite4(prefab.transform.Find("slot1/Sprite (MPXX0039)"), jineng.pingZhi);

        //武技等级
        prefab.transform.Find("Label2").GetComponent<UILabel>().text = 1 + FountController.instance.getInfo(FountController.instance.Ji);

        //武技升级条件
        prefab.transform.Find("Label3").GetComponent<UILabel>().text = jineng.shenJia.Split(new char[] { ';' })[0];

        //武技真气占用 
        prefab.transform.Find("Label4").GetComponent<UILabel>().text = jineng.zhenQiZhanYong + "";

        //武技描述
        prefab.transform.Find("Label6").GetComponent<UILabel>().text = jineng.miaoShu;

        // Type 4 shows a flat attribute bonus instead of release requirements. The release label,
        // both requirement labels and the progress bar are hidden. Label1 shows the first ';'
        // segment of the value after ':' in shuXingJiaCheng, multiplied by 100 with "%" when the
        // attribute is a percentage.
        if (jineng.leiXing1 == 4)
        {
            prefab.transform.Find("Label5").gameObject.SetActive(false);
            prefab.transform.Find("att1").gameObject.SetActive(false);
            prefab.transform.Find("att2").gameObject.SetActive(false);
            prefab.transform.Find("Progress Bar").gameObject.SetActive(false);

            string[] shuXingJiaCheng = jineng.shuXingJiaCheng.Split(new char[] { ':' });
            ShuXingJianSuoData skillType = ShuXingJianSuoConfigData.getSelf().data[shuXingJiaCheng[0].ToString()];

            prefab.transform.Find("Label1").GetComponent<UILabel>().text = skillType.show + "+" + (skillType.isPer ? System.Convert.ToSingle(shuXingJiaCheng[1].Split(new char[] { ';' })[0]) * 100 + "%" : shuXingJiaCheng[1].Split(new char[] { ';' })[0]);
        }
        else
        {
            prefab.transform.Find("Label5").gameObject.SetActive(true);
            prefab.transform.Find("att1").gameObject.SetActive(true);
            prefab.transform.Find("att2").gameObject.SetActive(true);
            prefab.transform.Find("Progress Bar").gameObject.SetActive(true);

            //释放条件及需运用几成某种真气
            string sd1 = string.Empty;
            string sd2 = string.Empty;
            // Selects the two required stats. Type 1: "速度" if shenFa > 0, else "精气", then "力量".
            // Type 2: the same first stat, then "力量" when the first is "精气" and "精气" otherwise.
            // Type 3: "速度", then "精气" if neiGong > 0, else "力量". Any other type leaves both empty,
            // and GetSkillType maps empty to 1.
            switch (jineng.leiXing1)
            {
                case 1:
                    sd1 = jineng.shenFa > 0 ? "速度" : "精气";
                    sd2 = "力量";
                    break;
                case 2:
                    sd1 = jineng.shenFa > 0 ? "速度" : "精气";
                    if (sd1.Equals("精气"))
                    {
                        sd2 = "力量";
                    }
                    else
                    {
                        sd2 = "精气";
                    }
                    break;
                case 3:
                    sd1 = "速度";
                    sd2 = jineng.neiGong > 0 ? "精气" : "力量";
                    break;
            }

            prefab.transform.Find("att1").GetComponent<UILabel>().text = sd1;
            prefab.transform.Find("att2").GetComponent<UILabel>().text = sd2;
            // Bar sprites are "skill_" plus GetSkillType of the stat, e.g. "速度" gives "skill_3".
            prefab.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(sd1);
            prefab.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(sd2);
            prefab.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetGoodsTips.GetSkillReleaseItem(sd1, jineng);

            // The release text joins the two scales GetGoodsTips returns for sd1 and sd2 with the
            // stat names.
            string ss = "施展需运用" + GetGoodsTips.GetSkillReleaseScale(sd1, jineng) + "成" + sd1 + GetGoodsTips.GetSkillReleaseScale(sd2, jineng) + "成" + sd2;
            UITools.SetUILabel(prefab.transform.Find("Label5"), ss);

            //武技伤害
            prefab.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jineng.leiXing2) + jineng.shangHaiXiShu[0];
        }
    }

    //拥有的技能
    private void JiNengHaveTips(JiNengData jineng, HeroPlayerSkillVO vo)
    {
        // Same layout as JiNengNotHaveTips, fed by the owned skill record. The level comes from
        // vo.lv, and Label3 holds a level-scaled value instead of the first ';' segment of
        // shenJia.
        UnityEngine.Transform trans = createIips("UI/WuLinPu/TipsJiNeng");

        //技能名字及品阶
        trans.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jineng.pingZhi) + jineng.name + "[-]";
        if (jineng.pingZhi > 1)
        {
            trans.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            trans.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        //技能图标
        trans.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + jineng.tuBiao) as Texture2D;

        //技能品阶和类型
        UITools.SetPinJi(trans.transform.Find("Sprite (18)"), jineng.pingZhi);
        SetWuXueType1(trans.transform.Find("Sprite (68)"), jineng.leiXing1);
        UITools.SetUISprite4(trans.transform.Find("slot1/Sprite (MPXX0039)"), jineng.pingZhi);

        //技能等级
        trans.transform.Find("Label2").GetComponent<UILabel>().text = vo.lv + FountController.instance.getInfo(FountController.instance.Ji);

        //技能增加的属性类型
        string showType = WuXueControl.GetWuXueType(jineng.leiXing2);


        // When the coefficient string is "-1", Label3 shows the attribute name from
        // shuXingJiaCheng plus its value scaled to the skill level, multiplied by 100 with "%" for
        // percentages. Otherwise Label3 shows the martial type name followed by the coefficient
        // scaled to the level.
        if (jineng.shangHaiXiShuStr.Equals("-1"))
        {
            string[] shuXingJiaCheng = jineng.shuXingJiaCheng.Split(new char[] { ':' });
            ShuXingJianSuoData skillType = ShuXingJianSuoConfigData.getSelf().data[shuXingJiaCheng[0]];
            showType = skillType.show;
            showType += "+" + UITools.GetShenJia(shuXingJiaCheng[1], vo.lv, skillType.isPer ? 100 : 1) + (skillType.isPer ? "%" : "");
        }
        else
        {
            showType += UITools.GetShenJia(jineng.shangHaiXiShuStr, vo.lv, 1);
        }
        trans.transform.Find("Label3").GetComponent<UILabel>().text = showType;

        //技能运用真气
        trans.transform.Find("Label4").GetComponent<UILabel>().text = jineng.zhenQiZhanYong + "";

        //技能描述
        trans.transform.Find("Label6").GetComponent<UILabel>().text = jineng.miaoShu;

        // Type 4 is handled as in JiNengNotHaveTips: the release widgets are hidden and Label1
        // shows the unscaled first segment of the bonus.
        if (jineng.leiXing1 == 4)
        {
            trans.transform.Find("Label5").gameObject.SetActive(false);
            trans.transform.Find("att1").gameObject.SetActive(false);
            trans.transform.Find("att2").gameObject.SetActive(false);
            trans.transform.Find("Progress Bar").gameObject.SetActive(false);

            string[] shuXingJiaCheng = jineng.shuXingJiaCheng.Split(new char[] { ':' });
            ShuXingJianSuoData skillType = ShuXingJianSuoConfigData.getSelf().data[shuXingJiaCheng[0].ToString()];

            trans.transform.Find("Label1").GetComponent<UILabel>().text = skillType.show + "+" + (skillType.isPer ? System.Convert.ToSingle(shuXingJiaCheng[1].Split(new char[] { ';' })[0]) * 100 + "%" : shuXingJiaCheng[1].Split(new char[] { ';' })[0]);

        }
        else
        {
            trans.transform.Find("Label5").gameObject.SetActive(true);
            trans.transform.Find("att1").gameObject.SetActive(true);
            trans.transform.Find("att2").gameObject.SetActive(true);
            trans.transform.Find("Progress Bar").gameObject.SetActive(true);

            //释放条件及需要运用几成真气

            string sd1 = string.Empty;
            string sd2 = string.Empty;
            // Same stat selection as in JiNengNotHaveTips.
            switch (jineng.leiXing1)
            {
                case 1:
                    sd1 = jineng.shenFa > 0 ? "速度" : "精气";
                    sd2 = "力量";
                    break;
                case 2:
                    sd1 = jineng.shenFa > 0 ? "速度" : "精气";
                    if (sd1.Equals("精气"))
                    {
                        sd2 = "力量";
                    }
                    else
                    {
                        sd2 = "精气";
                    }
                    break;
                case 3:
                    sd1 = "速度";
                    sd2 = jineng.neiGong > 0 ? "精气" : "力量";
                    break;
            }

            trans.transform.Find("att1").GetComponent<UILabel>().text = sd1;
            trans.transform.Find("att2").GetComponent<UILabel>().text = sd2;
            trans.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(sd1);
            trans.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(sd2);
            trans.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetGoodsTips.GetSkillReleaseItem(sd1, jineng);

            string ss = "施展需运用" + GetGoodsTips.GetSkillReleaseScale(sd1, jineng) + "成" + sd1 + GetGoodsTips.GetSkillReleaseScale(sd2, jineng) + "成" + sd2;
            UITools.SetUILabel(trans.transform.Find("Label5"), ss);

            //技能伤害系数
            trans.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jineng.leiXing2) + jineng.shangHaiXiShu[0];
        }
    }

    /// <summary>
    /// Maps a stat name to the number used in the "skill_" sprite names: "力量" 1, "精气" 2, "速度" 3.
    /// Any other string, including an empty one, gives 1.
    /// </summary>
    private static int GetSkillType(string typeStr)
    {
        int result = 1;
        switch (typeStr)
        {
            case "力量":
                result = 1;
                break;
            case "精气":
                result = 2;
                break;
            case "速度":
                result = 3;
                break;
        }
        return result;
    }

    /// <summary>
    /// Sets the type icon on trans. Types 1 and 2 share one sprite, while 3 and 4 each have their
    /// own. Any other type sets an empty sprite name.
    /// </summary>
    public static void SetWuXueType1(UnityEngine.Transform trans, int type)
    {
        string spriteName = string.Empty;
        switch (type)
        {
            case 1:
                spriteName = "wuxue02";
                break;
            case 2:
                spriteName = "wuxue02";
                break;
            case 3:
                spriteName = "69";
                break;
            case 4:
                spriteName = "wuxue01";
                break;
        }

        trans.GetComponent<UISprite>().spriteName = spriteName;

    }

    //点击技能的item显示对应的tips
    private void jiNengTips(WuLinPuUIInfo wuLinPuInfo)
    {
        // For owned skills, the first skillList entry whose orderId equals the id is used. If none
        // matches, the loop falls through and the unowned tip is shown instead.
        if (wuLinPuInfo.possess == 1)
        {
            foreach (HeroPlayerSkillVO skill in skillList)
            {
                if (skill.orderId == wuLinPuInfo.id)
                {
                    JiNengHaveTips(jiNengdataDic[wuLinPuInfo.id], skill);
                    return;
                }
            }
        }
        JiNengNotHaveTips(jiNengdataDic[wuLinPuInfo.id]);
    }

    //没有拥有的真法
    private void zhenFaNotHaveTips(ZhenFaData zhenFa)
    {
        // Builds the formation tip from config at level 1. For each of the three position bonuses
        // (zhenShouPlus, zhenZhongPlus, zhenWeiPlus) it shows the attribute name and the first ';'
        // segment of the value after ':'.
        UnityEngine.Transform prefab = createIips("UI/WuLinPu/TipsZhenFa");
        prefab.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(zhenFa.pinZhi) + zhenFa.name + "[-]";
        if (zhenFa.pinZhi > 1)
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }


        prefab.transform.Find("Label2").GetComponent<UILabel>().text = "1";

        string[] zhen = zhenFa.zhenShouPlus.Split(new char[] { ':' });
        ShuXingJianSuoData skillType = ShuXingJianSuoConfigData.getSelf().data[zhen[0]];
        prefab.transform.Find("Label3").GetComponent<UILabel>().text = "" + skillType.show;
        DebugForGame.Log(zhen[1]);
        // Percentage attributes are shown multiplied by 100 with "%": a value part of "0.1;0.2"
        // reads "+10%".
        prefab.transform.Find("Label4").GetComponent<UILabel>().text = "+" + (skillType.isPer ? System.Convert.ToSingle(zhen[1].Split(new char[] { ';' })[0]) * 100 + "%" : zhen[1].Split(new char[] { ';' })[0]);

        string[] zhen1 = zhenFa.zhenZhongPlus.Split(new char[] { ':' });
        ShuXingJianSuoData skillType1 = ShuXingJianSuoConfigData.getSelf().data[zhen1[0]];
        prefab.transform.Find("Label5").GetComponent<UILabel>().text = skillType1.show;
        prefab.transform.Find("Label6").GetComponent<UILabel>().text = "+" + (skillType1.isPer ? System.Convert.ToSingle(zhen1[1].Split(new char[] { ';' })[0]) * 100 + "%" : zhen1[1].Split(new char[] { ';' })[0]);

        string[] zhen2 = zhenFa.zhenWeiPlus.Split(new char[] { ':' });
        ShuXingJianSuoData skillType2 = ShuXingJianSuoConfigData.getSelf().data[zhen2[0]];
        prefab.transform.Find("Label7").GetComponent<UILabel>().text = skillType2.show;
        prefab.transform.Find("Label8").GetComponent<UILabel>().text = "+" + (skillType2.isPer ? System.Convert.ToSingle(zhen2[1].Split(new char[] { ';' })[0]) * 100 + "%" : zhen2[1].Split(new char[] { ';' })[0]);

        prefab.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;
        // Label11 shows the first ';' segment of shenJia as written, whereas the owned tip
        // computes it through GetShenJia.
        prefab.transform.Find("Label11").GetComponent<UILabel>().text = "" + zhenFa.shenJia.Split(new char[] { ';' })[0];

        DebugForGame.Log("zhenFa.icon:" + zhenFa.icon);

        prefab.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + zhenFa.icon) as Texture2D;

        UITools.SetPinJi(prefab.transform.Find("Sprite (18)"), zhenFa.pinZhi);
        UITools.SetUISprite4(prefab.transform.Find("slot1/Sprite (MPXX0039)"), zhenFa.pinZhi);
    }

    //拥有的真法
    private void zhenFaHaveTips(ZhenFaData zhenFa, ZhenFaInfoVO vo)
    {
        // Owned version: the level comes from vo.zhenFaLv, and each bonus is computed for that
        // level through ZhenValue.
        UnityEngine.Transform prefab = createIips("UI/WuLinPu/TipsZhenFa");
        prefab.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(zhenFa.pinZhi) + zhenFa.name + "[-]";
        if (zhenFa.pinZhi > 1)
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            prefab.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        prefab.transform.Find("Label2").GetComponent<UILabel>().text = vo.zhenFaLv.ToString();

        // text is passed by ref and overwritten by each ZhenValue call, so each value label must
        // be set before the next call.
        string text = string.Empty;
        UITools.SetUILabel(prefab.FindChild("Label3"), ZhenValue(zhenFa.zhenShouPlus, vo.zhenFaLv, ref text));
        UITools.SetUILabel(prefab.FindChild("Label4"), text);

        UITools.SetUILabel(prefab.FindChild("Label5"), ZhenValue(zhenFa.zhenZhongPlus, vo.zhenFaLv, ref text));
        UITools.SetUILabel(prefab.FindChild("Label6"), text);

        UITools.SetUILabel(prefab.FindChild("Label7"), ZhenValue(zhenFa.zhenWeiPlus, vo.zhenFaLv, ref text));
        UITools.SetUILabel(prefab.FindChild("Label8"), text);

        prefab.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;
        // Label11 is computed at level 1 whatever vo.zhenFaLv is.
        prefab.transform.Find("Label11").GetComponent<UILabel>().text = "" + UITools.GetShenJia(zhenFa.shenJia, 1, 1);

        DebugForGame.Log("zhenFa.icon:" + zhenFa.icon);

        prefab.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + zhenFa.icon) as Texture2D;

        UITools.SetPinJi(prefab.transform.Find("Sprite (18)"), zhenFa.pinZhi);
        UITools.SetUISprite4(prefab.transform.Find("slot1/Sprite (MPXX0039)"), zhenFa.pinZhi);
    }

    /// <summary>
    /// Splits key as "attribute:values" and returns the attribute's display name. It writes "+"
    /// plus the level-scaled value into value, using multiplier 100 and a "%" suffix for percentage
    /// attributes and multiplier 1 otherwise. An attribute key missing from the config makes the
    /// dictionary indexer throw.
    /// </summary>
    private string ZhenValue(string key, int lv, ref string value)
    {
        string[] key_value = key.Split(new char[] { ':' });
        ShuXingJianSuoData skillType = ShuXingJianSuoConfigData.getSelf().data[key_value[0]];

        int bei_lv = 1;
        if (skillType.isPer)
        {
            bei_lv = 100;
        }
        value = "+" + UITools.GetShenJia(key_value[1], lv, bei_lv) + (skillType.isPer ? "%" : "");

        return skillType.show;
    }

    //点击真法的item，显示对应的tips
    private void zhenFaTips(WuLinPuUIInfo wuLinPuInfo)
    {
        // Owned formations are found by orderId in zhenFaList. If no record matches, the unowned
        // tip is shown.
        if (wuLinPuInfo.possess == 1)
        {
            foreach (KeyValuePair<long, ZhenFaInfoVO> _kvp in zhenFaList)
            {
                if (_kvp.Value.orderId == wuLinPuInfo.id)
                {
                    zhenFaHaveTips(zhenFadataDic[wuLinPuInfo.id], _kvp.Value);
                    return;
                }
            }
        }

        zhenFaNotHaveTips(zhenFadataDic[wuLinPuInfo.id]);
    }

    //关闭武林谱窗口
    private void Close()
    {
        // Closes this window through the GUI manager.
        GUIManage.Instance.CloseRequestUI(base.gameObject);
    }

    private void ChangeUI(GameObject target)
    {
        // Closes this window the same way Close does, whatever target is passed.
        GUIManage.Instance.CloseRequestUI(base.gameObject);
    }
}
