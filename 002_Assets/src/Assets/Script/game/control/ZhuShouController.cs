/*
 * Runs a two-tab panel: tab 0 lists MeiRiRenWu entries and tab 1 lists ChengJiu entries, both read
 * from the SchoolInfoVO held by the HERO_PLAYER_INFO proxy. For each tab, a get method pulls the
 * server dictionary and a PaiXu method rebuilds a field dictionary with ready entries first and
 * ascending ids inside each group, then sets that tab's count badge. A UI method then walks the
 * rebuilt dictionary, reuses or instantiates rows named "<prefix>_<i>" under the tab's UIGrid,
 * fills them and destroys leftover rows. Row buttons message back into ZhuShouLingQu, which sends
 * a CHAT_ZHUSHOU notification, or RenWuQianWang, which opens another UI and hides this panel
 * through the static callback. InitData must run before any of this, because it sets instance,
 * loads the ChengJiu config and installs the grid sort callbacks.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.game;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;

public class ZhuShouController : UIControl
{
    /// <summary>
    /// ChengJiu config keyed by id, replaced in InitData by ChengJiuConfigData's dictionary; server
    /// entries whose id is missing here are dropped when sorting and never get a row.
    /// </summary>
    private Dictionary<int,ChengJiuData> chengJiuDataDics = new  Dictionary<int,ChengJiuData>();
    /// <summary>
    /// Rebuilt by chengjiuInfoPaiXu as ready entries (rate &gt;= param) followed by the rest, each
    /// group in ascending id; ChengJiuUINew builds its rows by walking this dictionary.
    /// </summary>
    private Dictionary<int,com.game.common.game.ZhuShou.ChengJiuInfoVO> chengjiuVos = new Dictionary<int, com.game.common.game.ZhuShou.ChengJiuInfoVO>();
    /// <summary>
    /// Rebuilt by meiRiRenWuPaiXu in three groups: ready, in progress, then claimed or
    /// unconfigured; MeiRIRenWuUI walks it to build rows.
    /// </summary>
    private Dictionary<int, MeiRiRenWuInfoVO> meiRiRenWuInfoVO = new Dictionary<int, MeiRiRenWuInfoVO>();



    /// <summary>
    /// Set in InitData and cleared in OnDestroy, so it is non-null only while a panel that has run
    /// InitData is alive.
    /// </summary>
    public static ZhuShouController instance = null;
    /// <summary>
    /// Raised only by RenwuQianWanghideSelfGO before this panel hides itself; OnEnable consumes it
    /// once to redraw the current tab when the panel is shown again.
    /// </summary>
    private bool isEnableUpdate = false;
    /// <summary>
    /// 当前点击的Tab下标.
    /// </summary>
    private int currentTab = 0;

    //每日任务
    public static System.Action meiriRenWuQianWangHideCallBack;

    /// <summary>
    /// Orders rows by the integer after the first '_', so "ChengJiuItem_9" sorts before
    /// "ChengJiuItem_10" (9 &lt; 10), where plain string order would put "_10" first. A name with
    /// no '_' gets -1 and sorts ahead of every numbered row. A non-numeric suffix makes
    /// Convert.ToInt32 throw.
    /// </summary>
    private int SortByName(Transform a, Transform b)
    {
        string[] text = a.name.Split('_');
        Int32 i = -1;

        if (text != null && text.Length > 1)
        {
            i = Convert.ToInt32(text[1]);
        }

        string[] text1 = b.name.Split('_');
        Int32 j = -1;

        if (text1 != null && text1.Length > 1)
        {
            j = Convert.ToInt32(text1[1]);
        }

        return i.CompareTo(j);
    }



    /// <summary>
    /// Sorts the list in place with SortByName and hands back the same list; the ref parameter and
    /// return value give it the shape InitData wraps into UIGrid.SortByCustom.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms)
    {

        tranforms.Sort(SortByName);
        return tranforms;
    }

    //对初始化成就对象排序
    private void chengjiuInfoPaiXu(Dictionary<int, com.game.common.game.ZhuShou.ChengJiuInfoVO> chengjiuInitVos)
    {
        // A null or empty input logs an error and returns before Clear, so chengjiuVos and the
        // Button_1 badge keep whatever the previous call left.
        if (chengjiuInitVos == null || chengjiuInitVos.Count == 0)
        {

            Debug.LogError("成就服务器上的数据为 0");
            return;
        }
        // Clearing first is required because Add throws on a key that is already present, and
        // every rebuild re-adds the same ids.
        chengjiuVos.Clear();
        List<int> a = new List<int>();
        List<int> b = new List<int>();

        foreach (KeyValuePair<int, com.game.common.game.ZhuShou.ChengJiuInfoVO> chengju in chengjiuInitVos)
        {
            // Ids with no config entry go into neither list, so they disappear from chengjiuVos
            // and from the badge count.
            if (chengJiuDataDics.ContainsKey(chengju.Key))
            {
                ChengJiuData chongjiuData = chengJiuDataDics[chengju.Key];
                // The entry is ready once server progress reaches the config target: with param
                // 10, rate 10 or 12 lands in a and rate 9 lands in b.
                if (chengju.Value.rate >= chongjiuData.param)//已完成
                {
                    a.Add(chengju.Key);
                }
                else
                {
                    b.Add(chengju.Key);
                }
            }
        }

        // Example: input {12 ready, 3 not ready, 7 ready} gives a = [7, 12] and b = [3], so
        // chengjiuVos is filled in the order 7, 12, 3.
        a.Sort((int aid, int bid) => { return aid.CompareTo(bid); });
        b.Sort((int aid, int bid) => { return aid.CompareTo(bid); });

        foreach (int chengjiuId in a)
        {
            chengjiuVos.Add(chengjiuId, chengjiuInitVos[chengjiuId]);
        }
        foreach (int chengjiuId in b)
        {
            chengjiuVos.Add(chengjiuId, chengjiuInitVos[chengjiuId]);
        }
        // The badge counts every ready entry, including ones whose lingQuChengGong is already set;
        // ChengJiuUINew gives those no row.
        chengjiuTishi(a.Count);
        a = null;
        b = null;

    }

    /// <summary>
    /// Repositioning the grid first lets the draggable panel reset its position and scrollbars
    /// against the children's new layout; either component may be absent, and that step is then
    /// skipped.
    /// </summary>
    private void upUIGrid(Transform dragablePanel, Transform grid)
    {
        if (grid != null && grid.GetComponent<UIGrid>() != null)
        {
            grid.GetComponent<UIGrid>().Reposition();
        }

        if (dragablePanel != null && dragablePanel.GetComponent<UIDraggablePanel>() != null)
        {
            dragablePanel.GetComponent<UIDraggablePanel>().ResetPosition();
            dragablePanel.GetComponent<UIDraggablePanel>().UpdateScrollbars(true);
        }

    }
    /// <summary>
    /// Only installs the custom sort on the grid; nothing is laid out until a later Reposition
    /// call.
    /// </summary>
    private void upUIGrid(Transform grid, UIGrid.SortByCustom sortByCustom)
    {
        if (grid != null && grid.GetComponent<UIGrid>() != null)
        {
            grid.GetComponent<UIGrid>().sortByCustom = sortByCustom;
        }
    }

    /// <summary>
    /// Type 1 redraws the ChengJiu tab, but only while it is the current tab; type 2 is accepted
    /// here and does nothing.
    /// </summary>
    public void ZhuShouUpData(com.game.common.game.ZhuShou.ZhuShouInfoVO vo)
    {
        switch (vo.type)
        {
            case 1:
                if (currentTab == 1)
                {
                    TabUI(currentTab);
                }
                break;
            case 2:
                break;
        }
    }

    #region 页签相关


    /// <summary>
    /// 页签点击.
    /// </summary>
    /// <param name="go">Go.</param>
    private void Tab(GameObject go)
    {
        // 点击的时候再加载数据.
        int index = int.Parse(go.name.Split('_')[1]);
        // The index comes from the clicked button's name suffix, e.g. "Button_1" gives 1. A click
        // on the tab already showing does not reload anything.
        if (currentTab != index)
        {
            currentTab = index;
            TabUI(currentTab);
        }
    }

    /// <summary>
    /// 根据页签的下标改变UI.
    /// </summary>
    /// <param name="index">页签编号.</param>
    private void TabUI(int index)
    {
        // Each case reloads that tab's data, rebuilds its rows, hides the other tab's panel, shows
        // its own and lays it out; any index other than 0 or 1 changes nothing.
        switch (index)
        {
            case 0:
                getMeiRiRenWuInfoVO();
                MeiRIRenWuUI();
                if (base.transform.FindChild("ZhuShouDraggablePanel") != null)
                    base.transform.FindChild("ZhuShouDraggablePanel").gameObject.SetActive(false);
                if (base.transform.FindChild("RenWuDraggablePanel") != null)
                {
                    base.transform.FindChild("RenWuDraggablePanel").gameObject.SetActive(true);
                    // Layout runs after the rows are rebuilt and the panel is active, so newly
                    // added and trimmed rows are placed by the SortByName order.
                    upUIGrid(base.transform.FindChild("RenWuDraggablePanel"), base.transform.FindChild("RenWuDraggablePanel/UIGrid"));
                }
                break;
            case 1:
                //成就
                getChengJiuInfoVO();
                ChengJiuUINew(chengjiuVos);
                if (base.transform.FindChild("RenWuDraggablePanel") != null)
                    base.transform.FindChild("RenWuDraggablePanel").gameObject.SetActive(false);
                if (base.transform.FindChild("ZhuShouDraggablePanel") != null)
                {
                    base.transform.FindChild("ZhuShouDraggablePanel").gameObject.SetActive(true);
                    upUIGrid(base.transform.FindChild("ZhuShouDraggablePanel"), base.transform.FindChild("ZhuShouDraggablePanel/UIGrid"));
                }
                break;
        }
    }

    #endregion

    #region 成就

    /// <summary>
    /// Instantiates a copy of item under par with the given name, local position and local scale,
    /// and returns the copy's Transform.
    /// </summary>
    private Transform createTips(Transform item, string name, Transform par, Vector3 position, Vector3 scale)
    {
        Transform go = Instantiate(item) as Transform;
        go.parent = par;

        go.name = name;
        go.localPosition = position;
        go.localScale = scale;

        return go;
    }

    /// <summary>
    /// Rows are matched by position: the i-th shown entry reuses child "ChengJiuItem_i" if it
    /// exists, otherwise a copy of the prefab is made. The prefab is loaded at most once per call.
    /// After the loop, rows with an index at or above the number shown are destroyed; e.g. 5 old
    /// rows and 3 shown entries remove ChengJiuItem_3 and ChengJiuItem_4.
    /// </summary>
    private void ChengJiuUINew(Dictionary<int, com.game.common.game.ZhuShou.ChengJiuInfoVO> infoVos)
    {
        // With no config or no entries, only a message is shown and existing rows stay as they
        // were.
        if (chengJiuDataDics == null || chengJiuDataDics.Count == 0 || infoVos == null || infoVos.Count == 0)
        {
            SystemShowInfo("亲！您现在没成就，请等待一会。");
            return;
        }
        Transform wrapContent = base.transform.FindChild("ZhuShouDraggablePanel/UIGrid");
        if (wrapContent == null)
        {
            return;
        }
        GameObject chengjiuItem = null;
        int i = 0;
        Transform chengjiuTrans = null;
        foreach (com.game.common.game.ZhuShou.ChengJiuInfoVO vo in infoVos.Values)
        {
            // Claimed entries consume no row index, so the row names that are kept stay contiguous
            // from 0.
            if (chengJiuDataDics.ContainsKey(vo.id) && !vo.lingQuChengGong)//如果此成就已经领取就不再显示
            {
                chengjiuTrans = wrapContent.FindChild("ChengJiuItem_" + i);

                if (chengjiuTrans == null)
                {
                    if (chengjiuItem == null)
                    {
                        // The button target and functionName are set on the loaded prefab before
                        // it is copied, so every instance sends its click to this panel's
                        // ZhuShouLingQu.
                        chengjiuItem = (Resources.Load("UI/ZhuShou/ChengJiuItem")) as GameObject;
                        chengjiuItem.transform.FindChild("ButtonGet").GetComponent<UIButtonMessage>().target = base.gameObject;
                        chengjiuItem.transform.FindChild("ButtonGet").GetComponent<UIButtonMessage>().functionName = "ZhuShouLingQu";
                    }
                    chengjiuTrans = (Instantiate(chengjiuItem) as GameObject).transform;
                    // Assigning parent keeps the world transform, so local position and scale are
                    // reset right after to place the row inside the grid.
                    chengjiuTrans.parent = wrapContent;
                    chengjiuTrans.name = "ChengJiuItem_" + i;

                    chengjiuTrans.localPosition = Vector3.zero;
                    chengjiuTrans.localScale = Vector3.one;
                }
                ChengJiuItemUI(chengjiuTrans, chengJiuDataDics[vo.id], vo);
                i++;

            }
        }
        // childCount serves as the upper bound of the trim loop; any row index between the shown
        // count and that bound is removed if it exists.
        int j = wrapContent.childCount;
        for (; i < j; i++)
        {
            if (wrapContent.FindChild("ChengJiuItem_" + i) != null)
            {
                UITools.destroyGameObject(wrapContent.FindChild("ChengJiuItem_" + i).gameObject);
            }
        }
        chengjiuTrans = null;
        chengjiuItem = null;
    }

    /// <summary>
    /// Fills one ChengJiu row from its config and server state. For every reward type with a
    /// positive amount, the icon, prefix and amount are written to the same widgets, so when
    /// several types are positive the last one enumerated is what remains.
    /// </summary>
    private void ChengJiuItemUI(Transform chengjiuTrans, ChengJiuData data, com.game.common.game.ZhuShou.ChengJiuInfoVO vo)
    {
        UITools.SetUILabel(chengjiuTrans.FindChild("info/NameLabel1"), data.name);
        UITools.SetUILabel(chengjiuTrans.FindChild("info/DecLabel2"), data.desc);
        chengjiuTrans.FindChild("Slot1/show").GetComponent<UISprite>().spriteName = data.icon;
        Dictionary<int, int>.KeyCollection awardTypes = data.jiangLi.Keys;//    奖励种类
        foreach (int awardType in awardTypes)
        {
            if (data.jiangLi[awardType]>0)
            {
                // A true result means an icon is shown, so the text prefix is cleared. A false
                // result (no icon name or no sprite component) shows setChengJiuTypeStr's text
                // plus ":" instead, e.g. type 6 hides the icon and shows its text with a colon.
                if (!SetUISprite(chengjiuTrans.FindChild("Sprite (MPXX0022)"), setChengJiuAwardIcon(awardType)))
                {
                    SetUILable(chengjiuTrans.FindChild("info/AwarkIconLable"), this.setChengJiuTypeStr(awardType) + ":");
                }
                else
                {
                    SetUILable(chengjiuTrans.FindChild("info/AwarkIconLable"), string.Empty);
                }
                // An amount of 50 shows as "X50".
                UITools.SetUILabel(chengjiuTrans.FindChild("info/AwarkLabel4"),"X"+data.jiangLi[awardType]);
            }
        }
		//判断进度是否大于等于此成就数值， 大于则显示可领取
        if (vo.rate >= data.param)
		{			
            // Caps the progress shown on a ready row at the target, so rate 12 with param 10 is
            // shown as "10/10". The Get button receives the id that ZhuShouLingQu will send.
            vo.rate = data.param;
			SetTransform (chengjiuTrans.FindChild ("ButtonGet"), true);
			SetTransform (chengjiuTrans.FindChild ("JinXingLabel"), false);
			SetTransform (chengjiuTrans.FindChild ("YiLinQuLabel"), false);
			SetTransform (chengjiuTrans.FindChild ("WanChengSprite(62)"), true);
			chengjiuTrans.FindChild("ButtonGet").GetComponent<GUIItem>().GameProperty = vo.id;
		} 
		else
		{
            SetTransform(chengjiuTrans.FindChild("ButtonGet"), false);
			SetTransform(chengjiuTrans.FindChild("JinXingLabel"), true);
			SetTransform(chengjiuTrans.FindChild("YiLinQuLabel"), false);
			SetTransform(chengjiuTrans.FindChild("WanChengSprite(62)"), false);
		}
        // A row still in progress shows raw numbers, e.g. rate 3 and param 10 give "3/10".
        UITools.SetUILabel(chengjiuTrans.FindChild("info/JinDuLabel3"), "" + vo.rate + "/" + data.param);

    }
    /// <summary>
    /// Toggles the object only when the lookup found it, so prefab variants lacking a child are
    /// tolerated.
    /// </summary>
    private void SetTransform(Transform trans, bool isbool)
    {
        if (trans != null)
        {
            trans.gameObject.SetActive(isbool);
        }
    }
    /// <summary>
    /// Only yinbi and yuanbao map to a sprite name. Every other type returns an empty string, which
    /// SetUISprite treats as "hide the icon".
    /// </summary>
    string setChengJiuAwardIcon(int type)
    {
        switch (type)
        {
            case (int)ItemTypeEnum.yinbi:
                return "Main12";
            case (int)ItemTypeEnum.yuanbao:
                return "Main11";
            case 7:
                return string.Empty;
            case 6:
                return string.Empty;
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Returns the FountController text for yinbi, yuanbao, 7 and 6; any other type yields an empty
    /// string, which leaves the prefix label showing only ":".
    /// </summary>
    string setChengJiuTypeStr(int type)
    {
        switch (type)
        {
            case (int)ItemTypeEnum.yinbi:
                return FountController.instance.getInfo(FountController.instance.JinBi);
            case (int)ItemTypeEnum.yuanbao:
                return FountController.instance.getInfo(FountController.instance.YuanBao);
            case 7:
                return FountController.instance.getInfo(FountController.instance.ShengWang);
            case 6:
                return FountController.instance.getInfo(FountController.instance.JingYan);
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// 设置图片，组件不存在时或则不要图片时，隐藏物体
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="spritename"></param>
    private bool SetUISprite(Transform trans, string spritename)
    {
        // Returns false both when the sprite component is missing (the object is left untouched)
        // and when no name is given (the object is hidden); callers treat both cases as "no icon
        // shown".
        if (trans == null || trans.GetComponent<UISprite>() == null)
        {
            return false;
        }
        if (spritename == string.Empty)//如果没有图片，则把这个物片体隐藏
        {
            trans.gameObject.SetActive(false);
            return false;
        }
        trans.gameObject.SetActive(true);
        trans.GetComponent<UISprite>().spriteName = spritename;
        return true;
    }
    /// <summary>
    /// 判断文本组件是否存在
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="text"></param>
    private void SetUILable(Transform trans, string text)
    {
        // A missing object or label component is skipped without any message.
        if (trans == null || trans.GetComponent<UILabel>() == null)
        {
            return;
        }
        trans.GetComponent<UILabel>().text = text;
    }
    /// <summary>
    /// Stores data on the object's GUIItem when it has one; trans itself must not be null.
    /// </summary>
    private void addGUIItemData(Transform trans, object data)
    {
        if (trans.GetComponent<GUIItem>() != null)
        {
            trans.GetComponent<GUIItem>().GameProperty = data;
        }
    }

    /// <summary>
    /// Only sends the request; the reply is handled elsewhere, and UpdateAndData reacts to a
    /// ZhuShouInfoVO whose zhushouMody is "ZhuShouLingQu".
    /// </summary>
    private void zhuShouLingQuById(int id)
    {
        game.facade.net.NetFacade.GetInstance().SendNotification("CHAT_ZHUSHOU", id);
    }


    #endregion

    #region 基础继承方法
    /// <summary>
    /// 转向 
    /// </summary>
    /// <param name="target"></param>
    private void ChangeUI(GameObject target)
    {
        // Hides this panel and requests WulinPuUI through GUIManage.
        GUIManage.Instance.HideRequestUI(gameObject);
        GUIManage.Instance.RequestFirstUI2("WulinPuUI");
    }

    /// <summary>
    /// 每次显示UI调用
    /// </summary>
    void OnEnable()
    {
        // base.OnEnable runs first. The redraw happens only after this panel hid itself through
        // RenwuQianWanghideSelfGO, so returning from the opened UI shows fresh progress.
        base.OnEnable();
        if (isEnableUpdate)
        {
            isEnableUpdate = false;
            TabUI(currentTab);
        }
    }

    /// <summary>
    /// 每次隐藏调用
    /// </summary>
    void OnDisable()
    {
        base.OnDisable();
    }

    void OnDestroy()
    {
        // Clearing the static reference keeps instance from pointing at a destroyed panel.
        instance = null;
    }

    /// <summary>
    /// Reads only when the proxy holds data; otherwise chengjiuVos keeps its previous contents.
    /// </summary>
    void getChengJiuInfoVO()
    {
        if (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data != null)
        {
            chengjiuInfoPaiXu((DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO).chengJiuInfos);
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    protected override void InitData()
    {
        // Order matters: instance and config come first, and the sort callbacks are installed
        // before any rows exist. Both data dictionaries are then loaded, so both tab badges are
        // set before either tab is opened.
        instance = this;

        chengJiuDataDics = com.game.common.game.ZhuShou.ChengJiuConfigData.getSelf().getDataDic();
        // The lambdas adapt sort to SortByCustom's ref-list signature; both grids share the
        // numeric-suffix ordering.
        upUIGrid(base.transform.FindChild("ZhuShouDraggablePanel/UIGrid"), (ref List<Transform> a) => { return sort(ref a); });
        upUIGrid(base.transform.FindChild("RenWuDraggablePanel/UIGrid"), (ref List<Transform> a) => { return sort(ref a); });
        //成就
        getChengJiuInfoVO();

        //每日任务
        getMeiRiRenWuInfoVO();
    }

    /// <summary>
    /// 使用传入的数据初始化数据.
    /// </summary>
    /// <param name="data">UI数据(可空)</param>
    protected override void InitAndData(object data)
    {
        // The passed data is ignored; initialisation is the same as InitData.
        InitData();
    }

    /// <summary>
    /// 更新数据.
    /// </summary>
    public override void UpdateData()
    {
    }

    /// <summary>
    /// 使用传入的数据更新数据.
    /// </summary>
    /// <param name="data">UI数据(可空)</param>
    public override void UpdateAndData(params object[] data)
    {
        // Acts only while the panel is enabled, and only on a ZhuShouInfoVO of type 2 while tab 0
        // is showing. A "ZhuShouLingQu" reply shows a success message and redraws, or shows a
        // failure message without redrawing; any other zhushouMody just redraws. Replies that
        // arrive while tab 1 is showing are ignored here.
        if (isEnable)
        {

            if (data[0] == null)
            {
                return;
            }
            if (data[0] is com.game.common.game.ZhuShou.ZhuShouInfoVO)
            {
                com.game.common.game.ZhuShou.ZhuShouInfoVO vo = data[0] as com.game.common.game.ZhuShou.ZhuShouInfoVO;
                if (currentTab == 0 && vo.type == 2)
                {
                    if (vo.zhushouMody == "ZhuShouLingQu")
                    {
                        if (vo.lingQuChengGong)
                        {
                            SystemShowInfo("亲，已领取成功，再接再厉哟!");
                            TabUI(currentTab);
                        }
                        else
                        {
                            SystemShowInfo("亲，领取不成功，请重新再试一次!");
                        }
                    }
                    else
                    {
                        TabUI(currentTab);
                    }
                }


            }
        }
        return;
    }

    /// <summary>
    /// 初始化界面.
    /// </summary>

    protected override void InitUI()
    {

    }

    /// <summary>
    /// 使用传入的数据初始化界面.
    /// </summary>
    /// <param name="data">UI数据(可空)</param>
    protected override void InitAndDataUI(params object[] data)
    {

    }

    /// <summary>
    /// 更新界面.
    /// </summary>
    public override void UpdateUI()
    {

    }

    /// <summary>
    /// 使用传入的数据更新界面.
    /// </summary>
    /// <param name="data">UI数据(可空)</param>
    public override void UpdateAndDataUI(params object[] data)
    {

    }

    /// <summary>
    /// 信息提示
    /// </summary>
    /// <param name="data">UI数据</param>
    public override void SystemShowInfo(string data)
    {
        // Messages are dropped while the panel is not enabled, so background refreshes raise no
        // popups.
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo(data);
        }
    }


    /// <summary>
    /// 界面关闭
    /// </summary>
    public override void Close()
    {
        // Asks GUIManage to close this panel's GameObject.
        GUIManage.Instance.CloseRequestUI(this.gameObject);
    }

    /// <summary>
    /// 返回到请求界面
    /// </summary>
    public override void Return()
    {

    }

    #endregion


    /// <summary>
    /// Unlike Tab, this always redraws even if tab 1 is already current, and it also sets the tab
    /// button's checked state to match.
    /// </summary>
    public void ShowChengJiuUI()
    {
        currentTab = 1;
        TabInit(currentTab);
        TabUI(currentTab);
    }

    /// <summary>
    /// Same as ShowChengJiuUI, but for tab 0.
    /// </summary>
    public void ShowMeiRiRenWu()
    {
        currentTab = 0;
        TabInit(currentTab);
        TabUI(currentTab);
    }




    //——————————————————————————————————
    //页签初始状态设定
    private void TabInit(int index)
    {
        // The button is looked up by index, e.g. "LayerPanel_3/Tab/Button_0"; when it exists it
        // must carry a UICheckbox.
        if (base.transform.FindChild("LayerPanel_3/Tab/Button_" + index) != null)
        {
            base.transform.FindChild("LayerPanel_3/Tab/Button_" + index).GetComponent<UICheckbox>().StartsChechedUI(true);
        }

    }


    //—————————————————————————————————————每日任务

    private void RenwuQianWanghideSelfGO()
    {
        // The flag is set before hiding so that the next OnEnable redraws the current tab.
        isEnableUpdate = true;
        GUIManage.Instance.HideRequestUI(gameObject);
    }

    /// <summary>
    /// Reads only when the proxy holds data; otherwise meiRiRenWuInfoVO keeps its previous
    /// contents.
    /// </summary>
    private void getMeiRiRenWuInfoVO()
    {
        if (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data != null)
        {
            meiRiRenWuPaiXu((DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO).meiRiRenWuInfoVOs);
        }
    }

    private void meiRiRenWuPaiXu(Dictionary<int, MeiRiRenWuInfoVO> infoVoDic)
    {
        // A null or empty input logs an error and returns before Clear, so the previous list and
        // the Button_0 badge stay as they were.
        if (infoVoDic == null || infoVoDic.Count == 0)
        {

            Debug.LogError("每日任务服务器上的数据为 0");
            return;
        }
        meiRiRenWuInfoVO.Clear();
        List<int> a = new List<int>();
        List<int> b = new List<int>();
        List<int> c = new List<int>();
        foreach (KeyValuePair<int, MeiRiRenWuInfoVO> renwu in infoVoDic)
        {
            // Claimed entries and entries without config go to c, ready entries (rate >= times) go
            // to a, and the rest go to b. Example: 5 (rate 3, times 3), 2 (rate 1, times 4) and 9
            // (claimed) come out in the order 5, 2, 9.
            if (renwu.Value.lingQuChengGong)
            {
                c.Add(renwu.Key);
            }
            else if (RenWuConfigData.getSelf().getRenWunConfigDic(renwu.Value.id) != null)
            {
                if (renwu.Value.rate >= RenWuConfigData.getSelf().getRenWunConfigDic(renwu.Value.id).times)
                {
                    a.Add(renwu.Key);
                }
                else
                {
                    b.Add(renwu.Key);
                }
            }
            else
            {
                c.Add(renwu.Key);
            }
        }

        // Each group is sorted by ascending key, so ordering is by id within ready, in-progress
        // and finished groups alike.
        a.Sort((int aid, int bid) => { return aid.CompareTo(bid); });
        c.Sort((int aid, int bid) => { return aid.CompareTo(bid); });
        b.Sort((int aid, int bid) => { return aid.CompareTo(bid); });

        foreach (int renwu in a)
        {
            if (!meiRiRenWuInfoVO.ContainsKey(renwu))
                meiRiRenWuInfoVO.Add(renwu, infoVoDic[renwu]);
        }
        foreach (int renwu in b)
        {
            if (!meiRiRenWuInfoVO.ContainsKey(renwu))
                meiRiRenWuInfoVO.Add(renwu, infoVoDic[renwu]);
        }
        foreach (int renwu in c)
        {
            if (!meiRiRenWuInfoVO.ContainsKey(renwu))
                meiRiRenWuInfoVO.Add(renwu, infoVoDic[renwu]);
        }
        // The badge counts only entries that are ready and not yet claimed.
        renwuTishi(a.Count);
        a = null;
        c = null;
        b = null;


    }

    /// <summary>
    /// Uses the same row-reuse pattern as ChengJiuUINew with "RenWuItem_i" rows, but claimed
    /// entries still get a row. Entries without config are skipped and consume no index, and rows
    /// beyond the last shown index are destroyed afterwards.
    /// </summary>
    private void MeiRIRenWuUI()
    {
        if (meiRiRenWuInfoVO == null || meiRiRenWuInfoVO.Count == 0)
        {
            SystemShowInfo("亲！您现在没成就，请等待一会!");
            return;
        }
        GameObject chengjiuItem = null;
        Transform rewardContentTranform = base.transform.FindChild("RenWuDraggablePanel/UIGrid");
        if (rewardContentTranform == null)
        {
            return;
        }
        Transform rewadItem = null;
        int i = 0;
        foreach (KeyValuePair<int, MeiRiRenWuInfoVO> keyValue in meiRiRenWuInfoVO)
        {
            if (RenWuConfigData.getSelf().getRenWunConfigDic(keyValue.Value.id) != null)
            {
                rewadItem = rewardContentTranform.FindChild("RenWuItem_" + i);
                if (rewadItem == null)
                {
                    if (chengjiuItem == null)
                    {
                        // Both buttons are wired on the loaded prefab before instancing: QianWang
                        // goes to RenWuQianWang and LingQu goes to ZhuShouLingQu.
                        chengjiuItem = (Resources.Load("UI/ZhuShou/RenWuItem")) as GameObject;
                        chengjiuItem.transform.FindChild("ButtonQianWang").GetComponent<UIButtonMessage>().target = base.gameObject;
                        chengjiuItem.transform.FindChild("ButtonQianWang").GetComponent<UIButtonMessage>().functionName = "RenWuQianWang";

                        chengjiuItem.transform.FindChild("ButtonLingQu").GetComponent<UIButtonMessage>().target = base.gameObject;
                        chengjiuItem.transform.FindChild("ButtonLingQu").GetComponent<UIButtonMessage>().functionName = "ZhuShouLingQu";
                    }
                    // GUIManage.NowUIPanelInsta creates the row as "RenWuItem_i" under the grid.
                    rewadItem = GUIManage.Instance.NowUIPanelInsta(chengjiuItem, Vector3.zero, "RenWuItem_" + i, rewardContentTranform);
                }
                RenWuItemUI(rewadItem, RenWuConfigData.getSelf().getRenWunConfigDic(keyValue.Value.id), keyValue.Value);
                i++;
            }
        }
        rewadItem = null;
        chengjiuItem = null;
        // Same trim as the ChengJiu tab: rows from the shown count up to childCount are removed.
        int j = rewardContentTranform.childCount;
        for (; i < j; i++)
        {
            if (rewardContentTranform.FindChild("RenWuItem_" + i) != null)
            {
                UITools.destroyGameObject(rewardContentTranform.FindChild("RenWuItem_" + i).gameObject);
            }
        }

    }

    /// <summary>
    /// Each row ends in one of three states. Done (claimed or zhuangTai 3): full progress,
    /// completion mark on, both buttons off. Ready: progress capped at the target and LingQu on
    /// with the id. Otherwise: real progress and QianWang on with the id. With times 5, rate 7
    /// shows "进度:5/5" with LingQu; rate 2 shows "进度:2/5" with QianWang.
    /// </summary>
    private void RenWuItemUI(Transform itemTrans, RenWuConfig renWuConfig, MeiRiRenWuInfoVO meiRiRenWuInfoVO)
    {
        UITools.SetUISprite5(itemTrans.FindChild("Texture"), renWuConfig.icon);

        getRenWuJiangLiDesc(itemTrans, itemTrans.FindChild("Font/JiangLiDesc"), renWuConfig.jianglidesc);
        UITools.SetUILabel(itemTrans.FindChild("Font/name"), renWuConfig.name);
        UITools.SetUILabel(itemTrans.FindChild("Font/mianshu"), renWuConfig.desc);

        if (meiRiRenWuInfoVO.lingQuChengGong || meiRiRenWuInfoVO.zhuangTai == 3)
        {
            UITools.SetUILabel(itemTrans.FindChild("Font/jindu"), "进度:" + renWuConfig.times + "/" + renWuConfig.times);
            if (itemTrans.FindChild("WanC_createUIAtlas") != null)
                itemTrans.FindChild("WanC_createUIAtlas").gameObject.SetActive(true);
            if (itemTrans.FindChild("ButtonQianWang") != null)
                itemTrans.FindChild("ButtonQianWang").gameObject.SetActive(false);
            if (itemTrans.FindChild("ButtonLingQu") != null)
                itemTrans.FindChild("ButtonLingQu").gameObject.SetActive(false);
        }
        else
        {
            if (itemTrans.FindChild("WanC_createUIAtlas") != null)
                itemTrans.FindChild("WanC_createUIAtlas").gameObject.SetActive(false);
            if (meiRiRenWuInfoVO.rate >= renWuConfig.times)
            {
                UITools.SetUILabel(itemTrans.FindChild("Font/jindu"), "进度:" + renWuConfig.times + "/" + renWuConfig.times);
                if (itemTrans.FindChild("ButtonQianWang") != null)
                    itemTrans.FindChild("ButtonQianWang").gameObject.SetActive(false);
                if (itemTrans.FindChild("ButtonLingQu") != null)
                {
                    // ButtonLingQu must carry a GUIItem; the stored id is what ZhuShouLingQu sends
                    // on click.
                    itemTrans.FindChild("ButtonLingQu").GetComponent<GUIItem>().GameProperty = meiRiRenWuInfoVO.id;
                    itemTrans.FindChild("ButtonLingQu").gameObject.SetActive(true);
                }
            }
            else
            {
                UITools.SetUILabel(itemTrans.FindChild("Font/jindu"), "进度:" + meiRiRenWuInfoVO.rate + "/" + renWuConfig.times);
                if (itemTrans.FindChild("ButtonQianWang") != null)
                {
                    // ButtonQianWang must carry a GUIItem; RenWuQianWang reads this id to pick the
                    // destination.
                    itemTrans.FindChild("ButtonQianWang").GetComponent<GUIItem>().GameProperty = meiRiRenWuInfoVO.id;
                    itemTrans.FindChild("ButtonQianWang").gameObject.SetActive(true);
                }
                if (itemTrans.FindChild("ButtonLingQu") != null)
                    itemTrans.FindChild("ButtonLingQu").gameObject.SetActive(false);
            }

        }

    }
    //得到任务奖励描述
    private void getRenWuJiangLiDesc(Transform parent, Transform transLable, string desc)
    {
        // A desc of "-1" hides the label and its decorations (wordageAtlas0 and Back). Any other
        // text shows all three, and each one is switched only when its state differs.
        if (transLable == null || parent == null)
        {
            Debug.LogError("getRenWuJiangLiDesc  null null");
            return;
        }
        if (desc == "-1")
        {
            transLable.gameObject.SetActive(false);
            if (parent.FindChild("wordageAtlas/wordageAtlas0") != null && parent.FindChild("wordageAtlas/wordageAtlas0").gameObject.activeSelf)
            {
                parent.FindChild("wordageAtlas/wordageAtlas0").gameObject.SetActive(false);
            }
            if (parent.FindChild("Back") != null && parent.FindChild("Back").gameObject.activeSelf)
            {
                parent.FindChild("Back").gameObject.SetActive(false);
            }

            return;
        }
        else
        {
            if (parent.FindChild("wordageAtlas/wordageAtlas0") != null && !parent.FindChild("wordageAtlas/wordageAtlas0").gameObject.activeSelf)
            {
                parent.FindChild("wordageAtlas/wordageAtlas0").gameObject.SetActive(true);
            }
            if (parent.FindChild("Back") != null && !parent.FindChild("Back").gameObject.activeSelf)
            {
                parent.FindChild("Back").gameObject.SetActive(true);
            }

            if (!transLable.gameObject.activeSelf)
            {
                transLable.gameObject.SetActive(true);
            }
            // Splits on the full-width comma '，' only, not the ASCII comma. Pieces join with
            // newlines, and nothing is added before the first non-empty text: "A，B" gives "A\nB",
            // "A，，B" gives "A\n\nB" and "，A" gives "A".
            string[] newDesc = desc.Split('，');
            if (newDesc.Length > 1)
            {
                string newStr = string.Empty;
                foreach (string str in newDesc)
                {
                    if (newStr != string.Empty)
                    {
                        newStr += "\n"; ;
                    }
                    newStr += str;

                }
                UITools.SetUILabel(transLable, newStr);
            }
            else
            {
                UITools.SetUILabel(transLable, desc);
            }
        }

    }
    /// <summary>
    /// Handles QianWang clicks: the id must be an int in the button's GUIItem. A non-int value is
    /// ignored silently, while a missing component or value logs an error.
    /// </summary>
    private void RenWuQianWang(GameObject go)
    {
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null)
        {
            if (go.GetComponent<GUIItem>().GameProperty is int)
            {
                meiRiRenWuQianWang((int)go.GetComponent<GUIItem>().GameProperty);
            }
        }
        else
        {
            Debug.LogError("RenWuQianWang  null null:");
        }
    }
    /// <summary>
    /// Shared by the ChengJiu Get button and the MeiRiRenWu LingQu button, since both prefabs are
    /// wired to this name; it forwards the int id to zhuShouLingQuById.
    /// </summary>
    void ZhuShouLingQu(GameObject go)
    {
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null)
        {
            if (go.GetComponent<GUIItem>().GameProperty is int)
            {
                zhuShouLingQuById((int)go.GetComponent<GUIItem>().GameProperty);
            }
        }
        else
        {
            Debug.LogError("ZhuShouLingQu  null null:");
        }
    }
    /// <summary>
    /// The static callback is cleared first, so a callback left over from an earlier click cannot
    /// fire. Nothing happens unless the config exists and zhutangtai is 1. Most cases store a
    /// callback that hides this panel through RenwuQianWanghideSelfGO and then clears itself, so it
    /// acts at most once, and then they open the target UI. Unmatched ids do nothing.
    /// </summary>
    private void meiRiRenWuQianWang(int id)
    {
        meiriRenWuQianWangHideCallBack = null;
        RenWuConfig renwuConfig = RenWuConfigData.getSelf().getRenWunConfigDic(id);

        if (renwuConfig != null && renwuConfig.zhutangtai == 1)
        {
            switch (renwuConfig.Id)
            {
                case 20004://签到(7)
                    // The level gate uses "<", so a hero exactly at the limit passes: with limit
                    // 10, campLv 10 proceeds and 9 sees the message and returns before any
                    // callback is stored.
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.QIANDAO))
                    {
                        SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.QIANDAO) + "级，不能签到哦");
                        return;
                    }
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("QiandaoUI");
                    break;
                case 20006://吃饭
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("MeishiUI");
                    break;
                case 20007://升级奖励
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("UpgradeAwardUI");

                    break;
                case 20008://礼金
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowStoreUI("GiftsPanel", false, false, false);
                    break;
                case 20009://找仙人
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    GUIManage.Instance.RequestFirstUI3("ZhaoXIanUI", null, Vector3.zero, null, false, false, true);
                    break;
                case 20010://保护
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.BAOHUJINLI))
                    {
                        SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.BAOHUJINLI) + "级，不能进入哦");
                        return;
                    }
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("BaohuUI");
                    break;
                case 20011://打造
                    // This case closes the panel instead of hiding it, so isEnableUpdate is not
                    // raised and no callback is stored.
                    GUIManage.Instance.CloseRequestUI(gameObject);
                    break;
                case 20012://抢劫
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.LUEDUO))
                    {
                        SystemInfoControl.Instance.ShowInfo("亲，等级小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.LUEDUO) + "级，你不能进入掠夺");
                        return;
                    }
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowLveDuo();
                    break;
                case 20013://竞技场
                    if (MainUICtroler.instance.CanJingJi())
                    {
                        meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                        MainUICtroler.instance.Showjingji();
                    }
                    break;
                case 20014://弟子修炼
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.DIZIXIULIAN))
                    {
                        SystemInfoControl.Instance.ShowInfo("亲，您的等级大于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.DIZIXIULIAN) + "级，才能进入弟子修炼哦！");
                        return ;
                    }
                    // This case hides the panel at once instead of through the callback. It
                    // reactivates an existing DiZiXiuLianControl instance, or requests
                    // DiZiXiuLianUI when none exists.
                    RenwuQianWanghideSelfGO();
                    if (DiZiXiuLianControl.instance == null)
                    {
                        GUIManage.Instance.RequestFirstUI3("DiZiXiuLianUI", null, Vector3.zero, null, false, false, false);
                    }
                    else
                    {
                        DiZiXiuLianControl.instance.gameObject.SetActive(true);
                    }
                    break;
                case 20015://魔教
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("MojiaoUI");

                    break;
                case 20016://不败神话
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.BUBAISHENHUA))
                    {
                        SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.BUBAISHENHUA) + "级，不能进入哦");
                        return;
                    }
                    meiriRenWuQianWangHideCallBack =() => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("BuBaiShenHuaUI");
                    break;
                case 20017://商城
			            
				// When ShutDownCharge is set, the click does nothing and shows no message.
				if(!ResourceLoader.instance.ShutDownCharge){
				meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
				 MainUICtroler.instance.showCZ();
				}
				break;
                case 20019://商城
				
				if(!ResourceLoader.instance.ShutDownCharge){
				meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
				 MainUICtroler.instance.showCZ();
				}
                    break;
                case 20020://大蛇
                    if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.DASHE))
                    {
                        SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.DASHE) + "级，不能进入大蛇副本哦");
                        return;
                    }
                    meiriRenWuQianWangHideCallBack = () => { RenwuQianWanghideSelfGO(); meiriRenWuQianWangHideCallBack = null; };
                    MainUICtroler.instance.ShowQiYu("DasheUI");
                    break;
                default:
                    break;
            }

        }
        else
        {
            Debug.LogError("RenWuCofig null Or renwuConfig.zhutangtai !=1 renwuId:" + id);
        }


    }

    /// <summary>
    /// Public entry that hides this panel the same way as a QianWang jump, so it redraws when shown
    /// again, and requests lveduoUI with the given dictionary.
    /// </summary>
    public void toLveDuo(game.util.Dictionary d)
    {
        RenwuQianWanghideSelfGO();
        GUIManage.Instance.RequestFirstUI2("lveduoUI", d);
    }

    /// <summary>
    /// Badge for tab 0: a count of zero or less hides numLabel and newBackground, and a positive
    /// count shows both and writes the number. Both children must exist under Button_0, because the
    /// lookups are dereferenced directly.
    /// </summary>
    private void renwuTishi(int number)
    {

        if (number <= 0)
        {
            if (base.transform.FindChild("LayerPanel_3/Tab/Button_0/numLabel").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_0/numLabel").gameObject.SetActive(false);
            }
            if (base.transform.FindChild("LayerPanel_3/Tab/Button_0/newBackground").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_0/newBackground").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!base.transform.FindChild("LayerPanel_3/Tab/Button_0/numLabel").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_0/numLabel").gameObject.SetActive(true);
            }
            if (!base.transform.FindChild("LayerPanel_3/Tab/Button_0/newBackground").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_0/newBackground").gameObject.SetActive(true);
            }
            UITools.SetUILabel(base.transform.FindChild("LayerPanel_3/Tab/Button_0/numLabel"), number.ToString());
        }
    }
    /// <summary>
    /// Same badge logic for tab 1 under Button_1, fed with the ready count from chengjiuInfoPaiXu.
    /// </summary>
    private void chengjiuTishi(int number)
    {

        if (number <= 0)
        {
            if (base.transform.FindChild("LayerPanel_3/Tab/Button_1/numLabel").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_1/numLabel").gameObject.SetActive(false);
            }
            if (base.transform.FindChild("LayerPanel_3/Tab/Button_1/newBackground").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_1/newBackground").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!base.transform.FindChild("LayerPanel_3/Tab/Button_1/numLabel").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_1/numLabel").gameObject.SetActive(true);
            }
            if (!base.transform.FindChild("LayerPanel_3/Tab/Button_1/newBackground").gameObject.activeSelf)
            {
                base.transform.FindChild("LayerPanel_3/Tab/Button_1/newBackground").gameObject.SetActive(true);
            }
            UITools.SetUILabel(base.transform.FindChild("LayerPanel_3/Tab/Button_1/numLabel"), number.ToString());
        }
    }
}
