/*
 * Drives the recruit panel. When enabled, it shows the loading indicator and sends network
 * commands to request data. Server replies come back through the mediator's static event into
 * UpdateAndData, which uses the reply's sub-module number to merge fields into the cached
 * zhaoXianClent. It then redraws the countdown, the four recruit slots of the current tab and the
 * grid of cost items. Clicking a cost item checks that the player owns the required equipment,
 * skill, formation, goods or currency, then sends command 4 with currentMode and the item's tag.
 * Refresh sends command 3, and its reply arrives through the same path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game.facade.net;
using game.model.vo;

/// <summary>
/// 抽卡 控制
/// </summary>
public class ZhaoXianControl : UIControl
{
    /// <summary>
    /// Set in InitData and InitAndData, so it points at the panel that most recently ran either
    /// one.
    /// </summary>
    public static ZhaoXianControl instance;
    /// <summary>
    /// A value of 1 draws the ordinary recruit list and 2 draws the activity list. The value is
    /// sent with every draw request, and ZhaoXianShuaXin refuses to refresh while it is 2.
    /// </summary>
    internal int currentMode = 2;
    /// <summary>
    /// 招贤刷新所需
    /// </summary>
    private long zhaoXianShuaXinYuanBao = 15;
    /// <summary>
    /// 招贤回魄的个数
    /// </summary>
    private int ZhaoXianHuiPoLen = 4;
    private int MeiJiuId = 11000025;
    /// <summary>
    /// When a cost item has no consumption config entry, only this id is handled. It is shown
    /// through the goods config and checked against the hero's yuanBao.
    /// </summary>
    private int yuanBaoId = 13000001;
    /// <summary>
    /// The amount shown on the currency cost item, and the minimum yuanBao the hero must hold
    /// before that item can be drawn.
    /// </summary>
    private int yuanBaoXiaoHao = 132;

    /// <summary>
    /// 所有弟子数据
    /// </summary>
    private game.model.vo.HeroPlayer.SchoolInfoVO schoolInfoVO;
    /// <summary>
    /// Cached server state. It is null until the first reply. Sub-modules 1 and 6 replace it whole,
    /// while 2 to 5 copy individual fields into it. The draw methods show a wait message and
    /// re-request data while it is null.
    /// </summary>
    private ZhaoXianClent zhaoXianClent;
    /// <summary>
    /// Seconds left on the list refresh countdown. daoJiShi lowers it once per second and it stops
    /// at 0.
    /// </summary>
    private int time;

    /// <summary>
    /// After a disable, isEnableUpdate makes the panel re-request data with command 1. Every enable
    /// also shows loading and sends command 2, whose reply (sub-module 2) only updates the
    /// countdowns. The mediator hides the loading indicator when a reply arrives.
    /// </summary>
    void OnEnable()
    {
        base.OnEnable();
        if (isEnableUpdate)
        {
            isEnableUpdate = false;
            UpdateData();
        }
        Loading.Instance.isLoading(true);
        //通知后台获取数据
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(2));

    }
    void OnDestroy()
    {
        // Removes the same handlers that Start added. The events are static, so without this they
        // would keep calling into a destroyed component.
        ZhaoXianMeDiator.ZhaoXianMeatorEvent -= UpdateAndData;
        XiuLianMeDiator.StoreUpdateEvent -= new XiuLianMeDiator.StoreUpdateDelegate(StoreUpdateEvent);
    }
    void Start()
    {
        // Subscribing here rather than in OnEnable keeps one subscription for the component's
        // whole lifetime, so replies are still handled while the panel is hidden.
        ZhaoXianMeDiator.ZhaoXianMeatorEvent += UpdateAndData;
        XiuLianMeDiator.StoreUpdateEvent += new XiuLianMeDiator.StoreUpdateDelegate(StoreUpdateEvent);
    }
    void OnDisable()
    {
        base.OnDisable();
        // Makes the next OnEnable call UpdateData again.
        isEnableUpdate = true;
    }

    #region 方法
    protected override void InitData()
    {
        // Registers the instance and caches the hero info that UpdateUI and the refresh cost check
        // read. It then requests data and hooks the grid's custom sort.
        instance = this;
        schoolInfoVO = KindUtil.GetHeroInfo();
        UpdateData();
        // With this sort, cost item rows are ordered by their numeric suffix, so ZhaoXianWuPin_10
        // comes after ZhaoXianWuPin_9 instead of after ZhaoXianWuPin_1.
        transform.FindChild("DragPanel/UIGrid").GetComponent<UIGrid>().sortByCustom = sort;
    }
    /// <summary>
    /// 初始化有数据的UI
    /// </summary>
    /// <param name="data">数据</param>
    protected override void InitAndData(object data)
    {
        instance = this;
    }
    public override void UpdateData()
    {
        // Sends command 1 and redraws the currency labels at once from the cached values. The list
        // contents arrive later through UpdateAndData.
        Loading.Instance.isLoading(true);
        //通知后台获取数据
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(1));
        UpdateUI();
    }

    public override void UpdateAndData(params object[] data)
    {
        // Runs the helper's hide callback, if one is set, before any reply is processed.
        if (ZhuShouController.meiriRenWuQianWangHideCallBack!=null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        // Any payload whose first element is not a ZhaoXianClent is logged and skipped, but the
        // currency labels are still redrawn at the end.
        if (data != null && data[0] is ZhaoXianClent)
        {
            ZhaoXianClent zhaoXianClentf = data[0] as ZhaoXianClent;
            Debug.LogError("q11111 :" + zhaoXianClentf.XiaoMoKuai);
            // The first reply seeds the cache, so that sub-modules 2 to 5 have an object to write
            // into even if sub-module 1 has not yet arrived.
            if (zhaoXianClent == null)
            {
                zhaoXianClent = zhaoXianClentf;
            }
            switch (zhaoXianClentf.XiaoMoKuai)
            {
                // Full initialisation: replace the cache, restart the countdown, then choose the
                // activity tab when the activity is open and has ids, otherwise the ordinary tab.
                // It then draws the slots through InitUI and the cost grid.
                case 1:
                    //初始化一数据
                    zhaoXianClent = zhaoXianClentf;
                    //倒计时
                    zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);

                    //刷新
                    if (zhaoXianClent.huoDongBangDanClent != null && zhaoXianClent.huoDongBangDanClent.isHuoDongOpen && zhaoXianClent.huoDongBangDanClent.idsLen > 0)
                    {
                        // Setting currentMode to 2 before InitUI means TabUI draws the activity
                        // list.
                        StartHuoDangBangDanUI();
                    }
                    else
                    {
                        StartZhaoXianBangDanUI();
                    }
                    InitUI();
                    zhaoXianWuPinUI();
                    break;
                // Copies only the two countdown values; the slots and the grid are not redrawn.
                case 2:
                    //初始化二数据
                    zhaoXianClent.zhaoXianLieBianSXDJS = zhaoXianClentf.zhaoXianLieBianSXDJS;
                    zhaoXianClent.zhaoXianWuPinSXDJS = zhaoXianClentf.zhaoXianWuPinSXDJS;
                    //倒计时
                    zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                    break;
                // The result of a refresh. The list and its countdown are replaced and redrawn
                // only when the server reports that the list was refreshed.
                case 3:
                    //刷新列表
                    zhaoXianClent.isShuaxinLieBian = zhaoXianClentf.isShuaxinLieBian;
                    if (zhaoXianClent.isShuaxinLieBian)
                    {
                        zhaoXianClent.zhaoXianBangDanClent = zhaoXianClentf.zhaoXianBangDanClent;
                        zhaoXianClent.zhaoXianLieBianSXDJS = zhaoXianClentf.zhaoXianLieBianSXDJS;
                        //倒计时
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                        TabUI();
                    }
                    break;
                // The result of a draw. On success, the cost slot whose key equals the reply's tag
                // takes the new item id and the grid is redrawn. If the recruited disciple id
                // exists in config, the award tip shows that disciple with the received count.
                case 4:
                    //抽取结果
                    zhaoXianClent.zhaoXianSucced = zhaoXianClentf.zhaoXianSucced;
                    if (zhaoXianClent.zhaoXianSucced.isSucced)
                    {
                        if (zhaoXianClent.zhaoXianWuPinClentDic.ContainsKey(zhaoXianClent.zhaoXianSucced.tag))
                        {
                            // Only the Id of an existing entry changes. If no entry has this tag,
                            // the grid is redrawn with no change.
                            zhaoXianClent.zhaoXianWuPinClentDic[zhaoXianClent.zhaoXianSucced.tag].Id = zhaoXianClent.zhaoXianSucced.wuPinId;
                        }
                        //刷新
                        zhaoXianWuPinUI();
                        if (DiZiCofigData.getSelf().dataDic.ContainsKey(zhaoXianClent.zhaoXianSucced.zhaoXianDiziId))
                        {
                            GUIManage.Instance.RequestFirstUI3("Tips/TipsAward", null, new Vector3(0f, 0f, -50f), null, false, false, false);
                            TipsAward.instance.ShowZhaoXianHunPo(zhaoXianClent.zhaoXianSucced.zhaoXianDiziId, zhaoXianClent.zhaoXianSucced.num);
                        }
                        else
                        {
                            Debug.LogError("DiZi HunPo null  null  null  id:" + zhaoXianClent.zhaoXianSucced.zhaoXianDiziId);
                            SystemShowInfo("亲，一级物品不足!");
                        }
                    }
                    else
                    {
                        SystemShowInfo("亲，招贤失败，请再试一次吧！");
                    }
                    break;
                // Replaces only the activity list data and redraws the cost grid. The recruit
                // slots keep showing whatever tab was drawn before.
                case 5:
                    //活动
                    zhaoXianClent.huoDongBangDanClent = zhaoXianClentf.huoDongBangDanClent;
                    //刷新物品
                    zhaoXianWuPinUI();
                    break;
                // Same as sub-module 1, except that the tab is not re-chosen: InitUI redraws
                // whichever mode is current.
                case 6:
                    //更新所有数据
                    zhaoXianClent = zhaoXianClentf;
                    //倒计时
                    zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                    //刷新
                    InitUI();
                    //刷新物品
                    zhaoXianWuPinUI();
                    break;
            }
        }
        else
        {
            Debug.LogError("Data  Error   ");
        }
        // Runs after every reply, including payloads that were rejected above.
        UpdateUI();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void InitUI()
    {
        // With no cached data, nothing is drawn. Otherwise the slots are filled for the current
        // tab.
        if (zhaoXianClent == null)
        {
            Debug.LogError("InitUI ZhaoXianClent Null ");
            return;
        }
        TabUI();
    }
    /// <summary>
    /// 初始化有数据的UI
    /// </summary>
    /// <param name="data">数据</param>
    protected override void InitAndDataUI(params object[] data)
    {
    }
    /// <summary>
    /// 更新ＵＩ  有数据
    /// </summary>
    public override void UpdateUI()
    {
        // Shows the hero's yuanBao from the schoolInfoVO cached in InitData, next to the fixed
        // refresh cost.
        UITools.SetUILabel(transform.FindChild("Fond/LabelJinBi"), schoolInfoVO.yuanBao.ToString());
        UITools.SetUILabel(transform.FindChild("Fond/LabelValue4"), zhaoXianShuaXinYuanBao.ToString());
    }
    public override void UpdateAndDataUI(params object[] data)
    {

    }
    public override void SystemShowInfo(string data)
    {
        // Messages are dropped while the panel is not enabled.
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo(data);
        }
    }

    #region UI事件
    /// <summary>
    /// 关闭小按钮
    /// </summary>
    public override void Close()
    {
        GUIManage.Instance.CloseRequestUI2(this.gameObject);
     }
    /// <summary>
    /// 关 闭
    /// </summary>
    public override void Return()
    {
        GUIManage.Instance.CloseRequestUI2(this.gameObject);
        // Besides closing, it asks the QiYu panel to redraw its money when that panel exists.
        if (QiYuControl.Instance != null)
        {
            QiYuControl.Instance.uPDateTheMoney();
        }
    }
    #endregion

    /// <summary>
    /// Sets the countdown, raises negative values to 0 and draws it at once. For example, 3725
    /// seconds is shown as "01:02:05".
    /// </summary>
    private void zhaoXianLieSXDJS(int timef)
    {
        //计时
        time = timef;
        Debug.LogError("zhaoXianLieSXDJS :  " + time);
        if (time < 0)
            time = 0;
        //刷新
        zhaoXianLieSXDJSUI(time);
        // Without this check, each reply would start another repeating tick and the countdown
        // would drop by several seconds per second.
        if (!IsInvoking("daoJiShi"))
        {
            InvokeRepeating("daoJiShi", 1F, 1F);
        }

    }
    private void zhaoXianLieSXDJSUI(int time)
    {
        UITools.SetUILabel(transform.FindChild("Fond/LabelTimeValue"), getTime(time));
    }
    /// <summary>
    /// 计时
    /// </summary>
    private void daoJiShi()
    {
        // The tick keeps running after reaching 0 and shows "00:00:00" until a reply sets a new
        // time.
        time--;
        if (time <= 0)
        {
            time = 0;
        }
        zhaoXianLieSXDJSUI(time);
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private string getTime(int time)
    {
        // For example, 3725 gives h = 1, m = 125 / 60 = 2 and s = 125 % 60 = 5. Values under 10
        // get a leading zero, and hours above 99 are printed in full.
        int h = time / 60 / 60;
        int m = time % (60 * 60) / 60;
        int s = time % (60 * 60) % 60;
        return (h < 10 ? "0" + h : h.ToString()) + ":" + (m < 10 ? "0" + m : m.ToString()) + ":" + (s < 10 ? "0" + s : s.ToString());
    }
    private int SortByName(Transform a, Transform b)
    {
        // Uses the number after the first underscore. A name with no underscore gets -1, so it
        // sorts before every numbered row.
        string[] stringsa = a.name.Split('_');
        int aa = -1;
        if (stringsa != null && stringsa.Length > 1)
        {
            aa = Convert.ToInt32(stringsa[1]);
        }
        string[] stringsb = b.name.Split('_');
        int bb = -1;
        if (stringsb != null && stringsb.Length > 1)
        {
            bb = Convert.ToInt32(stringsb[1]);
        }
        return aa.CompareTo(bb);
    }
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        // Sorts the list in place and returns the same list, as the grid's custom-sort hook
        // expects.
        tranforms.Sort(SortByName);
        return tranforms;
    }

    /// <summary>
    /// 区分刷新列表与活动列表
    /// </summary>
    public void StartZhaoXianBangDanUI()
    {
        // Sets only the mode and the tab checkboxes; the lists are drawn later by the caller
        // through InitUI.
        currentMode = 1;
        transform.FindChild("Tab/HuoDan").GetComponent<UICheckbox>().StartsChechedUI(false);
        transform.FindChild("Tab/ZhaoXian").GetComponent<UICheckbox>().StartsChechedUI(true);
    }
    /// <summary>
    /// 区分刷新列表与活动列表
    /// </summary>
    public void StartHuoDangBangDanUI()
    {
        // Sets only the mode and the tab checkboxes; the lists are drawn later by the caller
        // through InitUI.
        currentMode = 2;
        transform.FindChild("Tab/HuoDan").GetComponent<UICheckbox>().StartsChechedUI(true);
        transform.FindChild("Tab/ZhaoXian").GetComponent<UICheckbox>().StartsChechedUI(false);
    }

    private void ZhaoXianBangDanUI()
    {
        if (zhaoXianClent == null)
        {
            // With no data yet, it shows a wait message and re-requests. The reply then redraws
            // through UpdateAndData.
            SystemShowInfo("暂时没数据，请等待一会！");
            UpdateData();
        }
        else
        {
            currentMode = 1;
            // Fills slots TipsDiziHuoInfo_0 to TipsDiziHuoInfo_3 from the ordinary list. Ids past
            // the fourth are not shown.
            for (int i = 0; i < zhaoXianClent.zhaoXianBangDanClent.idsLen; i++)
            {
                if (i < ZhaoXianHuiPoLen)
                {
                    if (!transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                    {
                        transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(true);
                    }
                    zhaoXianLiebianItem(transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i), zhaoXianClent.zhaoXianBangDanClent.ids[i]);
                }
            }
            // Hides slots that have no id. For example, with idsLen 2, slots 2 and 3 are hidden;
            // with idsLen 4 or more, this loop does not run.
            for (int i = zhaoXianClent.zhaoXianBangDanClent.idsLen; i < ZhaoXianHuiPoLen; i++)
            {
                if (transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                {
                    transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(false);
                }
            }
        }
    }
    private void HuoDangBangDanUI()
    {
        if (zhaoXianClent == null)
        {
            SystemShowInfo("暂时没数据，请等待一会！");
            UpdateData();
        }
        else
        {
            // Draws the activity list in the same way as the ordinary one, but only while the
            // activity is open and has ids.
            if (zhaoXianClent.huoDongBangDanClent != null && zhaoXianClent.huoDongBangDanClent.isHuoDongOpen && zhaoXianClent.huoDongBangDanClent.idsLen > 0)
            {
                currentMode = 2;
                for (int i = 0; i < zhaoXianClent.huoDongBangDanClent.idsLen; i++)
                {
                    if (i < ZhaoXianHuiPoLen)
                    {
                        if (!transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                        {
                            transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(true);
                        }
                        zhaoXianLiebianItem(transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i), zhaoXianClent.huoDongBangDanClent.ids[i]);
                    }
                }
                for (int i = zhaoXianClent.huoDongBangDanClent.idsLen; i < ZhaoXianHuiPoLen; i++)
                {
                    if (transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                    {
                        transform.FindChild("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Otherwise it shows a not-open message and switches the mode and the checkboxes
                // back to the ordinary tab.
                SystemShowInfo("功能未开启，敬请期待！");
                currentMode = 1;
                transform.FindChild("Tab/HuoDan").GetComponent<UICheckbox>().ChechedUI(false);
                transform.FindChild("Tab/ZhaoXian").GetComponent<UICheckbox>().ChechedUI(true);
            }
        }
    }
    private void zhaoXianLiebianItem(Transform trans, int id)
    {
        // A slot is filled only when the id exists in both the pool config and the disciple
        // config; otherwise it keeps its previous content.
        ZhaoXianKaChi zhaoXianKaChi = ZhaoXianKaChiConfigData.getSelf().getZhaoXianKaChi(id);
        DiZiData diZiData = getDiZiData(id);
        if (zhaoXianKaChi != null && diZiData != null)
        {
            UITools.SetUISprite4(trans.FindChild("PinjI"), diZiData.quality);
            // Quality 5 and 6 show the badge with their own sprite. A quality above 6 shows the
            // badge without changing its sprite.
            if (diZiData.quality > 4)
            {
                trans.FindChild("biaozhi").gameObject.SetActive(true);
                if (diZiData.quality == 5)
                {
                    trans.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diZiData.quality == 6)
                {
                    trans.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
            {
                trans.FindChild("biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(trans.FindChild("Texture"), "role/" + diZiData.showId + "/" + diZiData.showId + "_touxiang");
            // Stores the disciple on the slot so that TipsDiziInfo can open its detail tip.
            trans.GetComponent<GUIItem>().GameProperty = diZiData;
        }
    }
    private DiZiData getDiZiData(int id)
    {
        // Returns null when the disciple table is missing or has no entry for the id.
        if (DiZiCofigData.getSelf().dataDic == null || !DiZiCofigData.getSelf().dataDic.ContainsKey(id))
        {
            return null;
        }
        return DiZiCofigData.getSelf().dataDic[id];
    }
    private void zhaoXianWuPinUI()
    {
        if (zhaoXianClent == null)
        {
            SystemShowInfo("暂时没数据，请等待一会！");
            UpdateData();
        }
        else
        {
            // Nothing is drawn when the cost dictionary is null or empty, or when the prefab
            // cannot be loaded.
            if (zhaoXianClent.zhaoXianWuPinClentDic != null && zhaoXianClent.zhaoXianWuPinClentDic.Count > 0)
            {
                if (Resources.Load("UI/Items/ZhaoXianWuPinItem") != null)
                {
                    GameObject prefab = null;
                    Transform uIGridTrans = transform.FindChild("DragPanel/UIGrid");
                    Transform trans = null;
                    int i = 0;
                    // Rows are matched to entries by enumeration index. Existing ZhaoXianWuPin_i
                    // children are reused, and a prefab is created only for missing indices. Rows
                    // beyond the current count are neither removed nor hidden here.
                    foreach (ZhaoXianWuPinClent data in zhaoXianClent.zhaoXianWuPinClentDic.Values)
                    {
                        trans = uIGridTrans.FindChild("ZhaoXianWuPin_" + i);
                        if (trans == null)
                        {
                            if (prefab == null)
                            {
                                prefab = Resources.Load("UI/Items/ZhaoXianWuPinItem") as GameObject;
                            }
                            trans = (UnityEngine.Object.Instantiate(prefab) as GameObject).transform;
                            trans.parent = uIGridTrans;
                            trans.localScale = new Vector3(1, 1, 1);
                            trans.localPosition = Vector3.zero;
                            trans.name = "ZhaoXianWuPin_" + i;
                            // Wires each new row's button to call ZhaoXianButton on this panel.
                            trans.FindChild("Button").GetComponent<UIButtonMessage>().target = this.gameObject;
                            trans.FindChild("Button").GetComponent<UIButtonMessage>().functionName = "ZhaoXianButton";
                        }
                        i++;
                        zhaoXianWuPinUIItem(trans, data);
                    }
                    // Reposition applies the numeric sort, and the restrict call keeps the scroll
                    // panel inside its bounds after rows are added.
                    uIGridTrans.GetComponent<UIGrid>().Reposition();
                    transform.FindChild("DragPanel").GetComponent<UIDraggablePanel>().RestrictWithinBounds(true);
                }
            }
        }
    }
    private void zhaoXianWuPinUIItem(Transform trans, ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        // The button carries its entry so that a click knows which cost item and tag to send.
        trans.FindChild("Button").GetComponent<GUIItem>().GameProperty = zhaoXianWuPinClent;
        // With no consumption config, only the currency id is drawn, using goods config data and
        // the fixed yuanBaoXiaoHao amount. Other ids leave the row unchanged.
        if (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id) == null)
        {
            if (zhaoXianWuPinClent.Id == yuanBaoId && GoodsConfigData.getSelf().getGoodsData(yuanBaoId) != null)
            {
                UITools.SetUILabel3(trans.FindChild("TipsDiziInfo/NameLabel"), GoodsConfigData.getSelf().getGoodsData(yuanBaoId).name, GoodsConfigData.getSelf().getGoodsData(yuanBaoId).quality);
                UITools.SetUISprite4(trans.FindChild("TipsDiziInfo/PinjI"), GoodsConfigData.getSelf().getGoodsData(yuanBaoId).quality);
                UITools.SetUILabel(trans.FindChild("TipsDiziInfo/NumLabel"), "x" + yuanBaoXiaoHao);
                UITools.SetUITexture(trans.FindChild("TipsDiziInfo/Texture"), "Icons/icon/" + GoodsConfigData.getSelf().getGoodsData(yuanBaoId).icon2);
            }
        }
        else
        {
            UITools.SetUILabel3(trans.FindChild("TipsDiziInfo/NameLabel"), ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).name, ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).quality);
            UITools.SetUISprite4(trans.FindChild("TipsDiziInfo/PinjI"), ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).quality);
            UITools.SetUILabel(trans.FindChild("TipsDiziInfo/NumLabel"), "x" + ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).num);
            // The icon source depends on the config type: 1 uses equipment, 2 skills, 3 formations
            // and 4 goods. Any other type keeps the previous icon.
            switch (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).type)
            {
                case 1:
                    if (EquipConfigData.getSelf().getEquipData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.FindChild("TipsDiziInfo/Texture"), "Icons/icon/" + EquipConfigData.getSelf().getEquipData(zhaoXianWuPinClent.Id).icon);
                    }
                    break;
                case 2:
                    if (JiNengConfigData.getSelf().getWuXueData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.FindChild("TipsDiziInfo/Texture"), "Icons/icon/" + JiNengConfigData.getSelf().getWuXueData(zhaoXianWuPinClent.Id).tuBiao);
                    }
                    break;
                case 3:
                    if (ZhenFaConfigData.getSelf().dataDic != null && ZhenFaConfigData.getSelf().dataDic.ContainsKey(zhaoXianWuPinClent.Id))
                    {
                        UITools.SetUITexture(trans.FindChild("TipsDiziInfo/Texture"), "Icons/icon/" + ZhenFaConfigData.getSelf().dataDic[zhaoXianWuPinClent.Id].icon);
                    }
                    break;
                case 4:
                    if (GoodsConfigData.getSelf().getGoodsData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.FindChild("TipsDiziInfo/Texture"), "Icons/icon/" + GoodsConfigData.getSelf().getGoodsData(zhaoXianWuPinClent.Id).icon2);
                    }
                    break;
            }
        }
    }
    void ZhaoXianButton(GameObject go)
    {
        // Called by UIButtonMessage. Clicks on objects without a ZhaoXianWuPinClent on their
        // GUIItem are ignored.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && go.GetComponent<GUIItem>().GameProperty is ZhaoXianWuPinClent)
        {
            ZhaoXianAction(go.GetComponent<GUIItem>().GameProperty as ZhaoXianWuPinClent);
        }
    }

    private void ZhaoXianAction(ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        // Checks ownership before sending a draw. For types 1 to 3, the check methods show their
        // own messages. A failed type 4 check opens the purchase tip instead.
        if (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id) == null)
        {
            //元宝
            if (zhaoXianWuPinClent.Id == yuanBaoId)
            {
                // Reads fresh hero info here rather than the cached schoolInfoVO.
                if (KindUtil.GetHeroInfo().yuanBao >= yuanBaoXiaoHao)
                {
                    ZhaoXianFunction(zhaoXianWuPinClent);
                }
                else
                {
                    Transform obj = GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu", null, new Vector3(0f, 0f, -50f), null, false, false, false);
                    // The prompt's button calls YuanBaoBuZu on this panel.
                    obj.GetComponent<WuPinBuZu>().InitData("元宝不足", "亲，元宝不足,前往充值吧 !", this.gameObject, "YuanBaoBuZu", null, "前往充值");
                }
            }
            else
            {
                SystemShowInfo("亲，一级物品不足!");
            }
        }
        else
        {
            switch (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).type)
            {
                case 1:
                    //装备
                    if (equipZu(zhaoXianWuPinClent.Id))
                    {
                        ZhaoXianFunction(zhaoXianWuPinClent);
                    }
                    break;
                case 2:
                    //武学
                    if (jiNengZu(zhaoXianWuPinClent.Id))
                    {
                        ZhaoXianFunction(zhaoXianWuPinClent);
                    }
                    break;
                case 3:
                    //阵法
                    if (zhenFaZu(zhaoXianWuPinClent.Id))
                    {
                        ZhaoXianFunction(zhaoXianWuPinClent);
                    }
                    break;
                case 4:
                    //物品
                    if (goodsZu(zhaoXianWuPinClent.Id, ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).num))
                    {
                        ZhaoXianFunction(zhaoXianWuPinClent);
                    }
                    else
                    {
                        // For example, when 3 are needed and 2 are held, goodsZu returns false and
                        // the purchase tip opens for that item.
                        ShopEquip(zhaoXianWuPinClent.Id);
                    }

                    break;
            }
        }
    }
    private void ShopEquip(int id)
    {
        // Opens the item tip in purchase mode with a single goods entry for the id.
        Transform tran = GUIManage.Instance.RequestFirstUI3("Tips/TipsDaoJuYong", null, new Vector3(0f, 0f, -50f), null, false, false, false);
        Dictionary<int, GoodsData> tipsEquipDic = new Dictionary<int, GoodsData>();
        tipsEquipDic.Add(id, GoodsConfigData.getSelf().getGoodsData(id));
        tran.GetComponent<DaoJuYongControl>().ShopEquip("购买", "物品不足", tipsEquipDic);
    }
    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    private bool equipZu(int orderId)
    {
        // The first equipment whose equipId matches decides the result. It passes only when that
        // entry's name field is empty; otherwise it asks the player to unequip. No match shows the
        // not-enough message.
        foreach (KeyValuePair<long, com.game.common.game.model.vo.equip.EquipVO2> item in KindUtil.GetHeroInfo().equipList)
        {
            if (item.Value.equipId == orderId)
            {
                if (item.Value.name == string.Empty)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo("亲，先卸载此物品，再招贤！");
                    return false;
                }
            }
        }
        SystemShowInfo("亲，所需物品不足！");
        return false;
    }
    /// <summary>
    /// 武学
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    private bool jiNengZu(int orderId)
    {
        // The first skill whose orderId matches decides the result. It passes only when its
        // diZiStr is empty; otherwise it asks the player to unequip.
        foreach (game.model.vo.HeroPlayer.HeroPlayerSkillVO item in KindUtil.GetHeroInfo().skillList)
        {
            if (item.orderId == orderId)
            {
                if (item.diZiStr == string.Empty)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo("亲，先卸载此物品，再招贤！");
                    return false;
                }
            }
        }
        SystemShowInfo("亲，所需物品不足！");
        return false;
    }
    /// <summary>
    /// 阵法
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    private bool zhenFaZu(int orderId)
    {
        // The first formation whose orderId matches decides the result. It passes only while it is
        // not in use.
        foreach (KeyValuePair<long, game.model.vo.HeroPlayer.ZhenFaInfoVO> item in KindUtil.GetHeroInfo().zhenFaList)
        {
            if (item.Value.orderId == orderId)
            {
                if (item.Value.shiYong == false)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo("亲，先卸载此物品，再招贤！");
                    return false;
                }
            }
        }
        SystemShowInfo("亲，所需物品不足！");
        return false;
    }
    /// <summary>
    /// 物品
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    private bool goodsZu(int orderId, int num)
    {
        // The first goods entry with a matching id passes when its count is at least num. No
        // message is shown, because the caller opens the purchase tip on failure.
        foreach (KeyValuePair<int, game.model.vo.goods.GoodsVO> item in KindUtil.GetHeroInfo().goodsList)
        {
            if (item.Value.id == orderId)
            {
                if (item.Value.num >= num)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 招贤 以物谈人
    /// </summary>
    private void ZhaoXianFunction(ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        // Command 4 carries the current tab and the entry's tag. Its reply is handled as
        // sub-module 4.
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(4, currentMode, zhaoXianWuPinClent.Tag));
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void ZhaoXianShuaXin()
    {
        Debug.LogError("ZhaoXianShuaXin  ZhaoXianShuaXin");
        // Refresh is refused on the activity tab.
        if (currentMode == 2)
        {
            SystemShowInfo("亲，不好意思,不能刷新!");
            return;
        }
        // Compares the cached yuanBao with the refresh cost. On success it sends command 3, whose
        // reply is handled as sub-module 3.
        if (schoolInfoVO.yuanBao >= zhaoXianShuaXinYuanBao)
        {
            Loading.Instance.isLoading(true);
            NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(3));
        }
        else
        {
            wuPinBuZu("元宝不足", "亲，元宝不足，请前往商城充值！", this.gameObject, "qianwangVipCZ", null, "前往商城");
        }
    }
    /// <summary>
    /// 物品不足
    /// </summary>
    /// <param name="titleStr">标题信息</param>
    /// <param name="labelStr">描述信息</param>
    /// <param name="target">对象</param>
    /// <param name="functionName">方法</param>
    /// <param name="data">数据</param>
    /// <param name="btStr">按钮名称</param>
    private void wuPinBuZu(string titleStr, string labelStr, GameObject target, String functionName, object data, string btStr)
    {
        Transform obj = GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu", null, new Vector3(0f, 0f, -100f), null, false, false, false);
        // The prompt's button calls functionName on target.
        obj.GetComponent<WuPinBuZu>().InitData(titleStr, labelStr, target, functionName, data, btStr);
    }
    /// <summary>
    /// 前往VIP充值
    /// </summary>
    private void qianwangVipCZ(GameObject go)
    {
        // Does nothing while charging is shut down. Otherwise it destroys the prompt (the button's
        // parent), hides this panel and opens recharge.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }
        UITools.destroyGameObject(go.transform.parent.gameObject);
        GUIManage.Instance.HideRequestUI(this.gameObject);
        MainUICtroler.instance.showCZ();
    }

    void StoreUpdateEvent(object data)
    {
        // A null payload means the purchase failed. Otherwise the currency labels are redrawn
        // before the success message.
        if (data == null)
        {
            SystemShowInfo("亲，购买失败，请再次试一次！");
        }
        else
        {
            UpdateUI();
            SystemShowInfo("恭喜，购买成功！");
        }
    }
    /// <summary>
    /// 弟子进入详细信息
    /// </summary>
    /// <param name="go"></param>
    void TipsDiziInfo(GameObject go)
    {
        // Opens the disciple detail tip for a slot that holds a DiZiData.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && go.GetComponent<GUIItem>().GameProperty is DiZiData)
        {
            GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0f, 0f, -50f), null, false, false, false);
            TipsDiZi.instance.diZiTips(go.GetComponent<GUIItem>().GameProperty as DiZiData);
        }
    }
    private void Tab(game.util.Dictionary checkboxActivityDic)
    {
        // The clicked tab's object name chooses the mode. The lists are redrawn only when the mode
        // actually changes.
        if (checkboxActivityDic["data"] is GameObject)
        {
            Debug.LogError(" Tab : " + (checkboxActivityDic["data"] as GameObject).name);
            switch ((checkboxActivityDic["data"] as GameObject).name)
            {
                case "ZhaoXian":
                    if (currentMode != 1)
                    {
                        currentMode = 1;
                        Debug.LogError(" Tab : ZhaoXian " + currentMode);
                        TabUI();
                    }
                    break;
                case "HuoDan":
                    if (currentMode != 2)
                    {
                        currentMode = 2;
                        Debug.LogError(" Tab : HuoDan " + currentMode);
                        TabUI();
                    }
                    break;
            }
        }
    }
    private void TabUI()
    {
        Debug.LogError("TabUI : " + currentMode + "   " + (currentMode == 1));
        // Mode 1 draws the ordinary list and mode 2 the activity list; any other value draws
        // nothing.
        switch (currentMode)
        {
            case 1:
                ZhaoXianBangDanUI();
                break;
            case 2:
                HuoDangBangDanUI();
                break;
        }
    }
    #endregion

    #region 前往充值
    /// <summary>
    /// 元宝不足  前往充值
    /// </summary>
    void YuanBaoBuZu(GameObject go)
    {
        // Does nothing while charging is shut down. Otherwise it clears all shown UI before
        // opening recharge, while qianwangVipCZ hides only this panel.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }

        GUIManage.Instance.ClearNowShowUI();
        MainUICtroler.instance.showCZ();
    }
    #endregion
}
