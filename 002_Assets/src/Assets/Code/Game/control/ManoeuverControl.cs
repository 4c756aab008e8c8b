/*
 * Drives the formation screen. InitData runs UpdateData, which fills the seven left-hand slots
 * from the player's position map, and Show, which fills the right-hand formation panel. Clicking a
 * filled slot opens a tips box for that disciple. ShangZhen and HuanRen build a separate picker of
 * undeployed disciples, four per page, and Update keeps its page counter in step, sliding a
 * five-page window when there are more than twenty. A choice reaches the server as a "ZHENFA" or
 * "XIAOHUOBAN_SHANGZHEN" notification, after which Back destroys the picker, restores the main
 * panel and lets CheckGuild point the tutorial at the current step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model.proxy;
using game.facade;
using game.facade.net;
using game.model.vo.HeroPlayer;
using game.log;
using game.util;
using game.facade.data;
using PureMVC.Interfaces;
using PureMVC.Patterns;


/// <summary>
/// 布阵界面
/// </summary>
public class ManoeuverControl : GUIControl
{
    //最大页数
    private const int maxPage = 5;
    //最大显示20个item
    private const int maxItem = 20;
    /// <summary>
    /// 拖曳面板
    /// </summary>
    private UIDraggablePanel dragglePanel;
    /// <summary>
    /// Grid under Panel/DiZiList in the picker; it is cached together with dragglePanel, and
    /// SetDrag gives it the numeric name sort.
    /// </summary>
    private UIGrid grid;

    /// <summary>
    /// Busy guard for Update: 1 means idle and lets the frame run, 2 is set while a page is being
    /// swapped and is put back to 1 at the end of the same block.
    /// </summary>
    private int addFlag = 1;

    /// <summary>
    /// 存储转换对象的集合
    /// </summary>
    private LinkedList<Transform> pages = new LinkedList<Transform>();

    /// <summary>
    /// 是否开启动浙滚动
    /// </summary>
    private bool dynamicFlag;
    /// <summary>
    /// 当前的页数
    /// </summary>
    private int CurrentMaxCountPages;
    /// <summary>
    /// 当前的头标
    /// </summary>
    private int CurrentHead;
    /// <summary>
    /// 每帧滚动的刻度值
    /// </summary>
    private float perFrameScrollValue;

    private bool PackageListHadInit;



    /// <summary>
    /// Set to the live instance by InitData; Instance returns null until then.
    /// </summary>
    static ManoeuverControl mc = null;

    public static ManoeuverControl Instance
    {
        get
        {
            return mc;
        }
    }


    /// <summary>
    /// Page counter label of the picker, text "current/total"; it is cached once per picker
    /// instance together with dragglePanel.
    /// </summary>
    UILabel page;


    /// <summary>
    /// Runs each frame to update the picker page counter and, in dynamic mode, to slide the
    /// five-page window. The panel counts as settled only when it has no momentum and the scroll
    /// value equals the one stored last frame, so nothing happens while a drag or spring is still
    /// moving.
    /// </summary>
    void Update()
    {
        if (addFlag != 1)
            return;
        if (dynamicFlag)
        {

            if (dragglePanel.currentMomentum.magnitude == 0)
            {
         
                float valye = dragglePanel.horizontalScrollBar.scrollValue;


                // Settled past 0.74 means the view is at the right end of the window. A page is
                // added only while CurrentHead*4 is below the list length. Example with 30 heroes:
                // head 5 loads heroes 20-23, head 6 loads 24-27, head 7 loads 28-29, and at head 8
                // the test 32 < 30 fails, so nothing more is added.
                if (valye == perFrameScrollValue && valye > 0.74f)
                {
                    //已经滚动到最底层
                    if (CurrentHead * 4 < heros.Count && addFlag == 1)
                    {
                     
                        addFlag = 2;
                        Loading.Instance.isLoading(true);

                        //去掉第一个物品
                        Transform trans = pages.First.Value;
                        // The leftmost page leaves so the window keeps five pages;
                        // DestroyImmediate removes it at once, so the Reposition in SetDrag no
                        // longer lays it out.
                        pages.RemoveFirst();
                        GameObject.DestroyImmediate(trans.gameObject);
                        trans = null;

                        //判断是否还有不足四个的物品
                        if ((CurrentHead + 1) * 4 < heros.Count)
                        {

                            // Full page: the next four heroes. Mathf.CeilToInt receives an already
                            // truncated integer quotient, so i / 4 is simply the page index, e.g.
                            // i = 21 gives page 5.
                            for (int i = CurrentHead * 4; i < (CurrentHead + 1) * 4; i++)
                            {
                                //取出当前滚到显示项的parent
                                Transform trans1 = shangzhenTrans.transform.FindChild("Panel/DiZiList");
                                // Pages are found by their index name. A page index not yet in the
                                // window returns null, so a new page prefab is created and
                                // appended to pages.
                                Transform tt = trans1.Find("dizihuanrenListitem_" + Mathf.CeilToInt(i / 4));
                                if (tt == null)
                                {
                                    //预制体
                                    GameObject g = Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")) as GameObject;
                                    tt = g.transform;
                                    tt.parent = trans1;
                                    tt.localPosition = new Vector3(-2.3f, 0, 0);
                                    tt.localScale = Vector3.one;
                                    tt.name = "dizihuanrenListitem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(tt);
                                }
                                // The slot 0-3 inside the page comes from the remainder, e.g. hero
                                // 22 goes to dizihuanrenAboutUI_2.
                                Transform tt2 = tt.Find("dizihuanrenAboutUI_" + (i % 4));

                                SetItem(heros[i], tt2);

                            }
                        }
                        else
                        {

                            // Last, possibly partial page: it fills from CurrentHead*4 to the end
                            // of the list, so with 30 heroes page 7 gets heroes 28 and 29 only and
                            // its other two slots are not set.
                            for (int i = CurrentHead * 4; i < heros.Count; i++)
                            {
                                //取出当前滚到显示项的parent
                                Transform trans1 = shangzhenTrans.transform.FindChild("Panel/DiZiList");
                                Transform tt = trans1.Find("dizihuanrenListitem_" + Mathf.CeilToInt(i / 4));
                                if (tt == null)
                                {

                                    //预制体
                                    GameObject g = Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")) as GameObject;
                                    tt = g.transform;
                                    tt.parent = trans1;
                                    tt.localPosition = new Vector3(-2.3f, 0, 0);
                                    tt.localScale = Vector3.one;
                                    tt.name = "dizihuanrenListitem_" + Mathf.CeilToInt(i / 4);
                                    pages.AddLast(tt);
                                }
                                Transform tt2 = tt.Find("dizihuanrenAboutUI_" + (i % 4));

                                SetItem(heros[i], tt2);

                            }
                        }

                        // CurrentHead is one past the highest page index in the window, so the
                        // window now spans pages CurrentHead-5 to CurrentHead-1.
                        CurrentHead++;

                        // Re-lays the grid in numeric name order so the new page sits to the right
                        // of the others.
                        SetDrag();
     
                        //继续回到中间
                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                        // The scroll value was just set to 0.5, the middle of the window; this
                        // refresh applies it, so the view is away from both trigger thresholds
                        // again.
                        dragglePanel.UpdateScrollbars(true);
                       
                        Loading.Instance.isLoading(false);


                        addFlag = 1;

                    }
                }
                else if (valye == perFrameScrollValue && valye < 0.26f)
                {
                    // Settled below 0.26 means the left end. CurrentHead above 5 means page 0 is
                    // not in the window, so one earlier page can be rebuilt.
                    if (CurrentHead > 5 && addFlag == 1)
                    {
                        //已经滚动到顶层
                        addFlag = 2;
                        Loading.Instance.isLoading(true);

                        //去掉最后一个物品
                        Transform trans = pages.Last.Value;
                        // The rightmost page is dropped to keep the window at five pages.
                        pages.RemoveLast();
                        GameObject.DestroyImmediate(trans.gameObject);
                        trans = null;

                        // Rebuilds page CurrentHead-6, the one just left of the window. Example:
                        // with CurrentHead 8 the window is pages 3-7; page 7 is dropped, heroes
                        // 8-11 fill a new page 2, and CurrentHead becomes 7.
                        for (int i = (CurrentHead - maxPage - 1) * 4; i < (CurrentHead - maxPage) * 4; i++)
                        {

                            //取出当前滚到显示项的parent
                            Transform trans1 = shangzhenTrans.transform.FindChild("Panel/DiZiList");
                            Transform tt = trans1.Find("dizihuanrenListitem_" + Mathf.CeilToInt(i / 4));

                            if (tt == null)
                            {
                                //预制体
                                GameObject g = Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")) as GameObject;
                                tt = g.transform;
                                tt.parent = trans1;
                                tt.localPosition = new Vector3(-2.3f, 0, 0);
                                tt.localScale = Vector3.one;
                                tt.name = "dizihuanrenListitem_" + Mathf.CeilToInt(i / 4);
                                // AddFirst keeps pages ordered left to right, matching the grid
                                // once SetDrag sorts it by name.
                                pages.AddFirst(tt);
                            }
                            Transform tt2 = tt.Find("dizihuanrenAboutUI_" + (i % 4));

                            SetItem(heros[i], tt2);

                        }

                        CurrentHead--;

                        SetDrag();

                        dragglePanel.horizontalScrollBar.scrollValue = 0.5f;
                        // Recentres after the swap, as on the right-hand side.
                        dragglePanel.UpdateScrollbars(true);
                         
                        Loading.Instance.isLoading(false);

                        addFlag = 1;
                    }
                }


                // Page counter in dynamic mode: the five pages sit at steps of 0.25 in scroll
                // value, so rounding value/0.25 gives the page offset 0-4 inside the window.
                if (valye == perFrameScrollValue)
                {
                    float per = 0.25f;
                    float c = dragglePanel.horizontalScrollBar.scrollValue / per;

                    int n = Mathf.RoundToInt(c);

                    // The shown page is the window's first page number plus that offset, and the
                    // total rounds up. Example: CurrentHead 7 and scroll 0.5 give n = 2 and page
                    // 7-5+1+2 = 5; with 30 heroes the total is 29/4+1 = 8.
                    page.text = (CurrentHead - maxPage + 1 + n) + "/" + ((heros.Count - 1) / 4 + 1);

                }


            }

            // Stored for the next frame's settled test.
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }
        else
        {

            // No picker pages yet, so there is nothing to count.
            if (pages.Count == 0)
                return;
            if (dragglePanel.currentMomentum.magnitude == 0)
            {
                float valye = dragglePanel.horizontalScrollBar.scrollValue;

                if (valye == perFrameScrollValue)
                {
                    // Static mode spreads all pages over 0-1: with 3 pages a value of 0.5 gives n
                    // = round(2*0.5) = 1, shown as "2/3".
                    int n = Mathf.RoundToInt((pages.Count - 1) * valye);

                    page.text = (n + 1) + "/" + CurrentMaxCountPages;
                }

            }
            perFrameScrollValue = dragglePanel.horizontalScrollBar.scrollValue;
        }

    }

    /// <summary>
    /// 切换完成
    /// </summary>
    /// <param name="list"></param>
    private void DragFinish(List<Transform> list)
    {
        // Acts only when list[0] is a slot Item; UpdateItem strips the clone suffix so its name is
        // exactly Item. The "ZHENFA" payload is list[1]'s name parsed as an int, followed by the
        // disciple id from the Item's DiZiData. Convert.ToInt32 throws if that name is not
        // numeric.
        if (list[0].name.Equals("Item"))
        {
            Loading.Instance.isLoading(true);

            DiZiData data = (DiZiData)list[0].GetComponent<GUIItem>().GameProperty;

            List<int> pars = new List<int>();
            pars.Add(Convert.ToInt32(list[1].name));
            pars.Add(data.id);
            NetFacade.GetInstance().SendNotification("ZHENFA", pars);
        }
    }

    private void MyClickEvent(GameObject obj)
    {
        // Slot items carry their DiZiData in GUIItem.GameProperty, which UpdateItem sets.
        DiZiData data = (DiZiData)obj.GetComponent<GUIItem>().GameProperty;

        HeroPlayerInfoVO info = GetDiZiInfo(data.id);
        SetTips(info, data);
        // The slot object under BuZhen/Left is named by its position number. It is remembered in
        // loc so that a later HuanRen can send it along with the replacement's id.
        loc = Convert.ToInt32(obj.transform.parent.name);
        tipsGameObj.SetActive(true);
    }

    /// <summary>
    /// Tips box for a deployed disciple; SetTips fills it, and CloseTips, HuanRen and HuanRenClick
    /// hide it.
    /// </summary>
    public GameObject tipsGameObj;
    /// <summary>
    /// Last disciple shown in the tips box; ChaKan reads tempVo.showId, so SetTips must have run
    /// before it.
    /// </summary>
    HeroPlayerInfoVO tempVo;
    DiZiData tempDiZiData;
    /// <summary>
    /// Position number of the slot last clicked, set by MyClickEvent; HuanRen cards send it as the
    /// first element of their payload.
    /// </summary>
    int loc;
    /// <summary>
    /// First card of the latest ShangZhen picker, targeted by tutorial steps 11, 53 and 57.
    /// </summary>
    Transform tar;

    /// <summary>
    /// Fills the tips box from the disciple's live stats (vo) and config (diziData). Each stat is
    /// compared with the config value expected at its level, base + (lv-1) × growth, rounded. A
    /// stat above that value gets the 238e23 colour tag, otherwise black. Example: base 100, growth
    /// 10 and level 5 give 140, so a live value of 150 is highlighted and 140 is not.
    /// </summary>
    void SetTips(HeroPlayerInfoVO vo, DiZiData diziData)
    {
        tempVo = vo;
        tempDiZiData = diziData;
        UITools.SetUILabel3(tipsGameObj.transform.FindChild("LabelName"), diziData.name, diziData.quality);
        UITools.SetUITexture(tipsGameObj.transform.FindChild("TextureCharacter"), "role/" + diziData.showId + "/" + diziData.showId + "_shenti");
        SetUISprite2(tipsGameObj.transform.FindChild("Sprite (18)"), diziData.quality);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label2"), vo.lv + "(+0)");
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label3"), diziData.des);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label4"), diziData.attrStr);

        int def = Mathf.RoundToInt(diziData.qiXueDef + (vo.lv - 1) * diziData.qiXueAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label5"), ((def < vo.qiXue) ? "[238e23]" : "[000000]") + vo.qiXue);

        def = Mathf.RoundToInt(diziData.wuGongDef + (vo.lv - 1) * diziData.wuGongAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label7"), ((def < vo.wuLi) ? "[238e23]" : "[000000]") + vo.wuLi);

        def = Mathf.RoundToInt(diziData.neiLiDef + (vo.lv - 1) * diziData.neiLiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label9"), ((def < vo.neiLi) ? "[238e23]" : "[000000]") + vo.neiLi);

        def = Mathf.RoundToInt(diziData.shenFaDef + (vo.lv - 1) * diziData.shenFaAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label11"), ((def < vo.shenFa) ? "[238e23]" : "[000000]") + vo.shenFa);

        def = Mathf.RoundToInt(diziData.fangYuDef + (vo.lv - 1) * diziData.fangYuAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label13"), ((def < vo.fangYu) ? "[238e23]" : "[000000]") + vo.fangYu);

        def = Mathf.RoundToInt(diziData.mingZhongDef + (vo.lv - 1) * diziData.mingZhongAdd);
        // From this row on, each line also shows the percentage bonus held in the matching ...Plus
        // field.
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label6"), ((def < vo.mingZhong) ? "[238e23]" : "[000000]") + vo.mingZhong + "(+" + vo.mingZhongPlus + "%)");

        def = Mathf.RoundToInt(diziData.shanBiDef + (vo.lv - 1) * diziData.shanBiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label8"), ((def < vo.shanBi) ? "[238e23]" : "[000000]") + vo.shanBi + "(+" + vo.shanBiPlus + "%)");

        def = Mathf.RoundToInt(diziData.baoJiDef + (vo.lv - 1) * diziData.baoJiAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label10"), ((def < vo.baoJi) ? "[238e23]" : "[000000]") + vo.baoJi + "(+" + vo.baoJiPlus + "%)");

        def = Mathf.RoundToInt(diziData.kangBaoDef + (vo.lv - 1) * diziData.kangBaoAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label12"), ((def < vo.kangBao) ? "[238e23]" : "[000000]") + vo.kangBao + "(+" + vo.kangBaoPlus + "%)");

        def = Mathf.RoundToInt(diziData.huiXinDef + (vo.lv - 1) * diziData.huiXinAdd);
        UITools.SetUILabel(tipsGameObj.transform.FindChild("Label14"), ((def < vo.huiXin) ? "[238e23]" : "[000000]") + vo.huiXin + "(+" + vo.huiXinPlus + "%)");

    
    }

    private void CloseTips()
    {
        tipsGameObj.SetActive(false);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    protected override void InitData()
    {
        Loading.Instance.isLoading(true);
        // Tabs are locked before any data is shown.
        CheckZhenFaNum();
        // Returning to this screen clears the flag that ChaKan sets when it opens the detail view.
        isDiZi = false;
        // Registers the static Instance before the screen refreshes.
        mc = this;
        CloseTips();
        UpdateData();
        Show();
        Loading.Instance.isLoading(false);

        // The tutorial check runs last; it waits 0.2 s, so the slots it targets already exist.
        CheckGuild();
    }

    /// <summary>
    /// Orders transforms by the integer after the first '_' in their names, so
    /// dizihuanrenListitem_10 comes after _9; a plain string sort would put it before _2. Names
    /// without '_' get -1 and sort first, and a non-numeric suffix makes Convert.ToInt32 throw.
    /// </summary>
    int SortByName(Transform a, Transform b)
    {
        string[] n1 = a.name.Split('_');
        int x1 = -1;
        if (n1 != null && n1.Length > 1)
        {
            x1 = Convert.ToInt32(n1[1]);
        }

        string[] n2 = b.name.Split('_');
        int y1 = -1;
        if (n2 != null && n2.Length > 1)
        {
            y1 = Convert.ToInt32(n2[1]);
        }
        return x1.CompareTo(y1);
    }

    /// <summary>
    /// Sort hook for the grid: it sorts the list in place with SortByName and returns the same
    /// list.
    /// </summary>
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }

    /// <summary>
    /// Re-lays the picker grid after pages are built, added or removed.
    /// </summary>
    void SetDrag()
    {
        Transform trans = shangzhenTrans.transform.FindChild("Panel/DiZiList");
        // An active SpringPanel is switched off so it stops moving the panel while the panel is
        // reset below.
        SpringPanel t1 = trans.parent.GetComponent<SpringPanel>();
        if (t1 != null && t1.enabled)
            t1.enabled = false;
        UIGrid t2 = trans.GetComponent<UIGrid>();
        UIPanel t3 = t2.transform.parent.GetComponent<UIPanel>();
        Vector3 v3 = t3.transform.localPosition;
        // Puts the panel back at x -2.67 and its clip centre at x 2.67, so every re-layout starts
        // from the same view.
        t3.transform.localPosition = new Vector3(-2.67f, v3.y, v3.z);
        Vector4 v4 = t3.clipRange;
        t3.clipRange = new Vector4(2.67f, v4.y, v4.z, v4.w);

        // Uses the cached grid, so ShangZhen or HuanRen must have set it; Reposition below then
        // lays the pages out in numeric name order.
        grid.sortByCustom = sort;

        trans.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Locks the ZhenFa tab when the player has no formations. It also locks the XiaoHuoBan tab
    /// when the camp level is below the unlock level of entry 1 in that config. A locked tab has
    /// its UICheckbox disabled and shows a message instead.
    /// </summary>
    void CheckZhenFaNum()
    {


        if (KindUtil.GetHeroInfo().zhenFaList.Count <= 0)
        {
            Transform zhenfa = transform.Find("Tab/ZhenFa");
            zhenfa.GetComponent<UICheckbox>().enabled = false;
            GUIManage.Instance.ShowNoFunction(zhenfa, FountController.instance.getInfo(FountController.instance.MeiZhanFa));
        }

        xiaohuobanjiesuoData data = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(1);
        if (KindUtil.GetHeroInfo().campLv < data.unlocklevel)
        {
            Transform zhenfa = transform.Find("Tab/XiaoHuoBan");
            zhenfa.GetComponent<UICheckbox>().enabled = false;
            GUIManage.Instance.ShowNoFunction(zhenfa, "队伍等级需" + data.unlocklevel + "开启！");

        }

    }
    /// <summary>
    /// Puts a disciple into slot loc (1-7). It hides the slot's lock, creates the Item prefab on
    /// first use or refreshes the existing one, and then sets the label, quality frame, badge and
    /// portrait.
    /// </summary>
    void UpdateItem(DiZiData diziData, int loc)
    {
        if (transform.FindChild("BuZhen/Left/" + loc + "/lock") != null)
            transform.FindChild("BuZhen/Left/" + loc + "/lock").gameObject.SetActive(false);

        Transform trans = transform.FindChild("BuZhen/Left/" + loc + "/Item");
        if (trans == null)
        {

            GameObject go = Instantiate(Resources.Load("UI/Manoeuver/Item")) as GameObject;
            Transform trans1 = go.transform;
            // Cutting at '(' removes Unity's (Clone) suffix, leaving the name Item that this
            // method looks up and DragFinish checks.
            trans1.name = trans1.name.Split('(')[0];
            // MyClickEvent and DragFinish read this DiZiData back.
            trans1.GetComponent<GUIItem>().GameProperty = diziData;
            trans1.GetComponent<ItemDrag>().trans = transform; 
            trans1.parent = transform.FindChild("BuZhen/Left/" + loc);
            trans1.localPosition = -Vector3.forward;
            trans1.localScale = Vector3.one;

            // Clicking the item calls MyClickEvent on this object.
            UIButtonMessage uiButtonMessage = trans1.GetComponent<UIButtonMessage>();
            if (uiButtonMessage != null)
            {
                uiButtonMessage.functionName = "MyClickEvent";
                uiButtonMessage.target = this.gameObject;
            }
            UITools.SetUILabel3(trans1.parent.FindChild("Label"), diziData.name, diziData.quality);

            SetUISprite(trans1.FindChild("PinJi"), diziData.quality);
            // Qualities above 4 show the badge; 5 and 6 set its sprite, and any higher quality
            // keeps whatever sprite the badge already has.
            if (diziData.quality > 4)
            {
                trans1.Find("biaozhi").gameObject.SetActive(true);
                if (diziData.quality == 5)
                {
                    trans1.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziData.quality == 6)
                {
                    trans1.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
                trans1.Find("biaozhi").gameObject.SetActive(false);

            UITools.SetUITexture(trans1.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
        }
        else
        {

            // For an existing item only the data and visuals are refreshed; the drag and click
            // wiring stay as first set.
            trans.GetComponent<GUIItem>().GameProperty = diziData;
            UITools.SetUILabel3(trans.parent.FindChild("Label"), diziData.name, diziData.quality);
            SetUISprite(trans.FindChild("PinJi"), diziData.quality);
            if (diziData.quality > 4)
            {
                trans.Find("biaozhi").gameObject.SetActive(true);
                if (diziData.quality == 5)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziData.quality == 6)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
                trans.Find("biaozhi").gameObject.SetActive(false);
            UITools.SetUITexture(trans.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");

        }


        
    }

    /// <summary>
    /// Clears slot loc only if it holds an Item: the label is reset to "未部署", the item is destroyed
    /// and the lock is shown. An empty slot is left untouched.
    /// </summary>
    void DelItem(int loc)
    {
        Transform trans = transform.FindChild("BuZhen/Left/" + loc + "/Item");
        if (trans != null)
        {
            UITools.SetUILabel5(transform.FindChild("BuZhen/Left/" + loc + "/Label"), "未部署", UnityEngine.Color.white, UnityEngine.Color.black);
            NGUITools.Destroy(trans.gameObject);
            if (transform.FindChild("BuZhen/Left/" + loc + "/lock") != null)
                transform.FindChild("BuZhen/Left/" + loc + "/lock").gameObject.SetActive(true);
        }


    }
    /// <summary>
    /// Looks up live stats by disciple id in the diZiList of the hero-player proxy.
    /// </summary>
    HeroPlayerInfoVO GetDiZiInfo(int diziId)
    {
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        return vo.diZiList[diziId];
    }

    /// <summary>
    /// Maps quality 0-4 to a frame sprite name for slot items, with 0 and 1 sharing one name; any
    /// other quality sets an empty name.
    /// </summary>
    void SetUISprite(Transform trans, int quality)
    {
        string str = string.Empty;
        switch (quality)
        {
            case 0:
            case 1: str = "17"; break;
            case 2: str = "19"; break;
            case 3: str = "18"; break;
            case 4: str = "16"; break;
        }
        trans.GetComponent<UISprite>().spriteName = str;
    }

    /// <summary>
    /// Same mapping for the tips box, with its own sprite names.
    /// </summary>
    void SetUISprite2(Transform trans, int quality)
    {
        string str = string.Empty;
        switch (quality)
        {
            case 0:
            case 1: str = "20"; break;
            case 2: str = "18"; break;
            case 3: str = "19"; break;
            case 4: str = "7"; break;
        }
        trans.GetComponent<UISprite>().spriteName = str;
    }

    /// <summary>
    /// First empty slot number found by UpdateData, or -1 when all seven are filled; tutorial steps
    /// 52 and 56 point at it.
    /// </summary>
    int minWeizhi = -1;
    /// <summary>
    /// 更新界面
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        // Reset so that the loop below records only the first empty slot.
        minWeizhi = -1;
        caped = false;
        // Positions 1 to 7 map to the slots BuZhen/Left/1..7, and locDic maps a position to a
        // disciple config id.
        for (int i = 1; i <= 7; i++)
        {
            if (vo.locDic.ContainsKey(i))
            {
                DiZiData data = DiZiCofigData.getSelf().dataDic[vo.locDic[i]];
                UpdateItem(data, i);

            }
            else
            {
                if (!caped)
                {
                    caped = true;
                    minWeizhi = i;
                }
                DelItem(i);
            }
        }

        // The limit comes from the config row of the current camp level; the count shown is the
        // number of occupied positions.
        int maxDiziNum = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).diziNum;
        int currentDiziNum = vo.locDic.Count;
        UITools.SetUILabel(transform.FindChild("BuZhen/DiZiNumLabel"), FountController.instance.getInfo(FountController.instance.ShangZhenRenShu) + currentDiziNum + "/" + maxDiziNum);

        UITools.SetUILabel(transform.FindChild("BuZhen/shenjia"), "" + vo.nowChuZhanShenJia);

        diziShangZheTishi(maxDiziNum, vo.campLv);
    }

    /// <summary>
    /// 弟子上阵到7个弟子,则无升到下一等级tips
    /// </summary>
    /// <param name="maxDiziNum"></param>
    void diziShangZheTishi(int maxDiziNum, int currentCampLv)
    {

        // When seven or more disciples are allowed there is no further unlock, so the four hint
        // objects are hidden.
        if (maxDiziNum >= 7)
        {

            if (transform.FindChild("BuZhen/nextSprite0").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextSprite0").gameObject.SetActive(false);
            if (transform.FindChild("BuZhen/nextSprite1").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextSprite1").gameObject.SetActive(false);
            if (transform.FindChild("BuZhen/nextLevel1").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextLevel1").gameObject.SetActive(false);
            if (transform.FindChild("BuZhen/nextLevel2").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextLevel2").gameObject.SetActive(false);


        }
        else
        {
            if (!transform.FindChild("BuZhen/nextSprite0").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextSprite0").gameObject.SetActive(true);
            if (!transform.FindChild("BuZhen/nextSprite1").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextSprite1").gameObject.SetActive(true);
            if (!transform.FindChild("BuZhen/nextLevel1").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextLevel1").gameObject.SetActive(true);
            if (!transform.FindChild("BuZhen/nextLevel2").gameObject.activeSelf)
                transform.FindChild("BuZhen/nextLevel2").gameObject.SetActive(true);

            // Finds the camp level that allows one more disciple. Example: maxDiziNum 4, a row
            // with diziNum 5 at level 20, and camp level 13 make the hint show 7. When no row
            // matches, the fallback 60 is shown as 60 rather than as a difference; a matching row
            // at exactly level 60 is shown the same way.
            int level = diziShangZheLevel(maxDiziNum + 1);

            if (level == 60)
            {
                nextLevelSprite(60);
            }
            else
            {
                nextLevelSprite((level - currentCampLv));
            }
        }
    }

    /// <summary>
    /// Returns the level of the first config row, in dictionary enumeration order, whose diziNum
    /// equals dizinum, or 60 if none does.
    /// </summary>
    int diziShangZheLevel(int dizinum)
    {
        foreach (ZhangMenData cof in ZhangMenConfigData.getSelf().dataDic.Values)
        {
            if (cof.diziNum == dizinum)
                return cof.lv;
        }

        return 60;
    }

    /// <summary>
    /// Shows level as two digit sprites: level 7 hides the tens sprite and shows 7, and level 60
    /// shows 6 and 0.
    /// </summary>
    void nextLevelSprite(int level)
    {
        int level1 = level / 10;
        int level2 = level % 10;
        if (level1 > 0)
        {

            transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().enabled = true;

            transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().spriteName = getWordageAtlasNum(level1);

        }
        else
        {
            transform.FindChild("BuZhen/nextLevel1").GetComponent<UISprite>().enabled = false;
        }

        transform.FindChild("BuZhen/nextLevel2").GetComponent<UISprite>().spriteName = getWordageAtlasNum(level2);
    }
    //通过数字获取图片
    private string getWordageAtlasNum(int num)
    {
        // Digits 0-9 map to maojiao0..maojiao9. Anything else, such as a tens digit of 10 or more
        // or a negative remainder, falls back to maojiao1.
        if (num >= 0 && num <= 9)
            return "maojiao" + num;
        else
            return "maojiao" + 1;
    }

    /// <summary>
    /// Refreshes only the value label, without rebuilding the slots.
    /// </summary>
    public void UpdateShenjia()
    {

        SchoolInfoVO vo = KindUtil.GetHeroInfo();
        UITools.SetUILabel(transform.FindChild("BuZhen/shenjia"), "" + vo.nowChuZhanShenJia);

    }


    /// <summary>
    /// Fills the right-hand panel for the current formation. If nowZhenFaId is among the player's
    /// formations, its config row, found through orderId, gives the name, quality sprite, icon and
    /// three bonus rows. Otherwise the placeholders are shown and all three rows read the Wu text.
    /// </summary>
    void Show()
    {
        Log.log("Show");
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        Transform trans = transform.FindChild("BuZhen/Right");

        if (vo.zhenFaList.ContainsKey(vo.nowZhenFaId))
        {
            if (transform.FindChild("BuZhen/zhenfaSprite0").gameObject.activeSelf)
                transform.FindChild("BuZhen/zhenfaSprite0").gameObject.SetActive(false);
            if (transform.FindChild("BuZhen/zhenfaSprite1").gameObject.activeSelf)
                transform.FindChild("BuZhen/zhenfaSprite1").gameObject.SetActive(false);

            ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[vo.zhenFaList[vo.nowZhenFaId].orderId];

            UITools.SetUILabel3(trans.FindChild("SkillName"), data.name, data.pinZhi);


            trans.FindChild("Sprite").GetComponent<UISprite>().enabled = true;
            UITools.SetUISprite(trans.FindChild("Sprite"), data.pinZhi);

            UITools.SetUITexture(trans.FindChild("Texture"), "Icons/icon/" + data.icon);
            string v = string.Empty;
            // ZhenValue returns the row label and writes the value into v through ref, so each
            // label call comes before the value call that uses v.
            UITools.SetUILabel(trans.FindChild("Bottom/Label1"), ZhenValue(data.zhenShouPlus, vo.zhenFaList[vo.nowZhenFaId].zhenFaLv, ref v));
            UITools.SetUILabel(trans.FindChild("Bottom/Value1"), v);
            UITools.SetUILabel(trans.FindChild("Bottom/Label2"), ZhenValue(data.zhenZhongPlus, vo.zhenFaList[vo.nowZhenFaId].zhenFaLv, ref v));
            UITools.SetUILabel(trans.FindChild("Bottom/Value2"), v);
            UITools.SetUILabel(trans.FindChild("Bottom/Label3"), ZhenValue(data.zhenWeiPlus, vo.zhenFaList[vo.nowZhenFaId].zhenFaLv, ref v));
            UITools.SetUILabel(trans.FindChild("Bottom/Value3"), v);





        }
        else
        {

            transform.FindChild("BuZhen/Right/Sprite").GetComponent<UISprite>().enabled = false;


            if (!transform.FindChild("BuZhen/zhenfaSprite0").gameObject.activeSelf)
                transform.FindChild("BuZhen/zhenfaSprite0").gameObject.SetActive(true);
            if (!transform.FindChild("BuZhen/zhenfaSprite1").gameObject.activeSelf)
                transform.FindChild("BuZhen/zhenfaSprite1").gameObject.SetActive(true);

            UITools.SetUILabel(trans.FindChild("Bottom/Label1"), FountController.instance.getInfo(FountController.instance.Wu));

            UITools.SetUILabel(trans.FindChild("Bottom/Label2"), FountController.instance.getInfo(FountController.instance.Wu));
            UITools.SetUILabel(trans.FindChild("Bottom/Label3"), FountController.instance.getInfo(FountController.instance.Wu));


        }
    }

    /// <summary>
    /// key has the form name:param. The first part selects an attribute config row, which gives the
    /// label (show) and whether the value is a percentage. The second part and the formation level
    /// go to UITools.GetShenJia, with a factor of 100 for percentages, and value becomes "+" plus
    /// the result, with % for percentages. A key without ':' makes params1[1] throw.
    /// </summary>
    string ZhenValue(string key, int lv, ref string value)
    {
        string[] params1 = key.Split(':');
        ShuXingJianSuoData jianSuo = ShuXingJianSuoConfigData.getSelf().data[params1[0]];
        int temp = 1;
        if (jianSuo.isPer)
            temp = 100;
        value = "+" + UITools.GetShenJia(params1[1], lv, temp) + (jianSuo.isPer ? "%" : string.Empty);
        return jianSuo.show;
    }

    /// <summary>
    /// Picker list of undeployed disciples (loc 0 or below): those with loc -2 first, each group
    /// sorted by quality from high to low. Update reads it by page, four per page.
    /// </summary>
    List<HeroPlayerInfoVO> heros;

    /// <summary>
    /// "shangzhen" or "huanren", set by ShangZhen or HuanRen; SetItem uses it to choose the card's
    /// payload and visible button.
    /// </summary>
    string Buttonflag;
    //上阵需要传递道具id
    private int itemid;
    /// <summary>
    /// Picker root, instantiated by ShangZhen or HuanRen and destroyed by Back or Close.
    /// </summary>
    GameObject shangzhenTrans;


    /// <summary>
    /// Set by UpdateData at the first empty position, so minWeizhi keeps only that one.
    /// </summary>
    bool caped = false;
    /// <summary>
    /// 上阵
    /// </summary>
    /// <param name="gameObj"></param>
    public void ShangZhen(GameObject gameObj)
    {
        Loading.Instance.isLoading(true);
        // The page list restarts with the new picker.
        pages.Clear();
        Buttonflag = "shangzhen";
        // Outside partner mode, the clicked object's name is the number sent as the first payload
        // element.
        if (!xiaohuoban.IsShow)
            itemid = Convert.ToInt32(gameObj.name);


        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        int maxDiziNum = ZhangMenConfigData.getSelf().getZhangMenData(vo.campLv).diziNum;
        int currentDiziNum = vo.locDic.Count;


        // A full team stops only the normal deploy path; partner mode skips this check.
        if (!xiaohuoban.IsShow && currentDiziNum == maxDiziNum)
        {
            Loading.Instance.isLoading(false);
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MaxChuZhanDiZi));

            return;
        }

        heros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> hero1 = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> hero2 = new List<HeroPlayerInfoVO>();
        // Only disciples off the field (loc 0 or below) are offered; those with loc -2 form the
        // first group and SetItem labels them 已助威.
        foreach (HeroPlayerInfoVO v in vo.diZiList.Values)
        {
            if (v.loc <= 0)
            {
                if (v.loc == -2)
                    hero1.Add(v);
                else
                    hero2.Add(v);
            }
        }

        // Both groups sort by config quality, highest first; List.Sort is not stable, so disciples
        // of equal quality may come in any order.
        hero1.Sort((HeroPlayerInfoVO h1, HeroPlayerInfoVO h2) =>
        {
            DiZiData data1 = DiZiCofigData.getSelf().dataDic[h1.showId];
            DiZiData data2 = DiZiCofigData.getSelf().dataDic[h2.showId];
            return data2.quality.CompareTo(data1.quality);
        });

        hero2.Sort((HeroPlayerInfoVO h1, HeroPlayerInfoVO h2) =>
        {
            DiZiData data1 = DiZiCofigData.getSelf().dataDic[h1.showId];
            DiZiData data2 = DiZiCofigData.getSelf().dataDic[h2.showId];
            return data2.quality.CompareTo(data1.quality);
        });

        heros.AddRange(hero1);
        heros.AddRange(hero2);

        // With nothing to choose, a message is shown and no picker is created.
        if (heros.Count <= 0)
        {
            Loading.Instance.isLoading(false);
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiChengYuDiZi));
            return;
        }


        // The Return and Close buttons of the picker send their messages to this object.
        shangzhenTrans = Instantiate(Resources.Load("UI/DiZiHuanrenUI")) as GameObject;
        shangzhenTrans.transform.FindChild("ButtoReturn").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.FindChild("Close").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.parent = GUIManage.Instance.transform;
        shangzhenTrans.transform.localPosition = Vector3.zero;
        shangzhenTrans.transform.localScale = Vector3.one;
        Transform trans = shangzhenTrans.transform.FindChild("Panel/DiZiList");
        // The cached components are looked up only while the cache is null. Unity reports
        // components of a destroyed picker as null, so they are read again from a new picker once
        // the old one is gone.
        if (dragglePanel == null)
        {
            dragglePanel = trans.parent.GetComponent<UIDraggablePanel>();
            grid = trans.GetComponent<UIGrid>();
            page = shangzhenTrans.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }
        int nowSum = 0;
        // With more than 20 heroes only the first five pages are built, CurrentHead starts at 5
        // and Update slides the window. In both branches the total page count is the ceiling of
        // Count/4, e.g. 30 gives 8 and 20 gives 5.
        if (heros.Count > maxItem)
        {
            nowSum = maxItem;

            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
            CurrentHead = maxPage;
        }
        else
        {
            nowSum = heros.Count;

            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }

        }

        // Builds pages 0 to (nowSum-1)/4; with 14 heroes pages 0-3 are created, and the last one
        // holds heroes 12 and 13.
        for (int i = 0; i < nowSum; i++)
        {
            //取出当前滚到显示项的parent
            Transform trans1 = shangzhenTrans.transform.FindChild("Panel/DiZiList");
            Transform tt = trans1.Find("dizihuanrenListitem_" + Mathf.CeilToInt(i / 4));

            if (tt == null)
            {
                //预制体
                GameObject g = Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")) as GameObject;
                tt = g.transform;
                tt.parent = trans1;
                tt.localPosition = new Vector3(-2.3f, 0, 0);
                tt.localScale = Vector3.one;
                tt.name = "dizihuanrenListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(tt);
            }
            Transform tt2 = tt.Find("dizihuanrenAboutUI_" + (i % 4));

            SetItem(heros[i], tt2);

            // The first card is kept as the tutorial target.
            if (i == 0)
            {
                tar = tt2;
            }
        }

        // Lays the new pages out in numeric order.
        SetDrag();

        page.text = "1/" + CurrentMaxCountPages;

        // The window logic in Update is used only when not all heroes fit into five pages.
        if (heros.Count > maxItem)
        {
            dynamicFlag = true;
        }
        else
        {
            dynamicFlag = false;
        }

        // The panel that opened the picker is hidden; Back shows it again by the same IsShow test.
        if (xiaohuoban.IsShow)
        {
            transform.FindChild("XiaoHuoBan").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("BuZhen").gameObject.SetActive(false);
        }
        transform.FindChild("Tab").gameObject.SetActive(false);
        Loading.Instance.isLoading(false);


        CheckGuild();
    }

    /// <summary>
    /// 换阵
    /// </summary>
    void HuanRen()
    {
        // Builds the same list and picker as ShangZhen, but for replacing the disciple in the slot
        // remembered in loc. It has no team-size check and no loading indicator, does not set tar
        // and does not run CheckGuild, and it always hides the BuZhen panel.
        pages.Clear();
        Buttonflag = "huanren";
        tipsGameObj.SetActive(false);
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        heros = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> hero1 = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> hero2 = new List<HeroPlayerInfoVO>();
        foreach (HeroPlayerInfoVO v in vo.diZiList.Values)
        {
            if (v.loc <= 0)
            {
                if (v.loc == -2)
                    hero1.Add(v);
                else
                    hero2.Add(v);
            }
        }

        hero1.Sort((HeroPlayerInfoVO h1, HeroPlayerInfoVO h2) =>
        {
            DiZiData data1 = DiZiCofigData.getSelf().dataDic[h1.showId];
            DiZiData data2 = DiZiCofigData.getSelf().dataDic[h2.showId];
            return data2.quality.CompareTo(data1.quality);
        });

        hero2.Sort((HeroPlayerInfoVO h1, HeroPlayerInfoVO h2) =>
        {
            DiZiData data1 = DiZiCofigData.getSelf().dataDic[h1.showId];
            DiZiData data2 = DiZiCofigData.getSelf().dataDic[h2.showId];
            return data2.quality.CompareTo(data1.quality);
        });

        heros.AddRange(hero1);
        heros.AddRange(hero2);

        if (heros.Count <= 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiChengYuDiZi));
            return;
        }

        shangzhenTrans = Instantiate(Resources.Load("UI/DiZiHuanrenUI")) as GameObject;
        shangzhenTrans.transform.FindChild("ButtoReturn").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.FindChild("Close").GetComponent<UIButtonMessage>().target = this.gameObject;
        shangzhenTrans.transform.parent = GUIManage.Instance.transform;
        shangzhenTrans.transform.localPosition = Vector3.zero;
        shangzhenTrans.transform.localScale = Vector3.one;
        Transform trans = shangzhenTrans.transform.FindChild("Panel/DiZiList");


        if (dragglePanel == null)
        {
            dragglePanel = trans.parent.GetComponent<UIDraggablePanel>();
            grid = trans.GetComponent<UIGrid>();
            page = shangzhenTrans.transform.Find("Pages").GetComponent<UILabel>();
            page.text = "0/0";
        }


        int nowSum = 0;
        if (heros.Count > maxItem)
        {
            nowSum = maxItem;

            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }


            CurrentHead = maxPage;

        }
        else
        {
            nowSum = heros.Count;

            if (heros.Count % 4 != 0 || heros.Count == 0)
            {
                CurrentMaxCountPages = heros.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = heros.Count / 4;
            }
        }

        for (int i = 0; i < nowSum; i++)
        {
            //取出当前滚到显示项的parent
            Transform trans1 = shangzhenTrans.transform.FindChild("Panel/DiZiList");
            Transform tt = trans1.Find("dizihuanrenListitem_" + Mathf.CeilToInt(i / 4));

            if (tt == null)
            {
                //预制体
                GameObject g = Instantiate(Resources.Load("UI/DiZiHuanRen/dizihuanrenListitem")) as GameObject;
                tt = g.transform;
                tt.parent = trans1;
                tt.localPosition = new Vector3(-2.3f, 0, 0);
                tt.localScale = Vector3.one;
                tt.name = "dizihuanrenListitem_" + Mathf.CeilToInt(i / 4);
                pages.AddLast(tt);
            }
            Transform tt2 = tt.Find("dizihuanrenAboutUI_" + (i % 4));

            SetItem(heros[i], tt2);
        }

        SetDrag();

        page.text = "1/" + CurrentMaxCountPages;

        if (heros.Count > maxItem)
        {
            dynamicFlag = true;
        }
        else
        {
            dynamicFlag = false;
        }
        transform.FindChild("BuZhen").gameObject.SetActive(false);
        transform.FindChild("Tab").gameObject.SetActive(false);
    }


    /// <summary>
    /// 设置上阵换阵item界面
    /// </summary>
    /// <param name="vo"></param>
    /// <param name="child"></param>
    void SetItem(HeroPlayerInfoVO vo, Transform child)
    {
        // Hides the empty-slot background and shows the info block.
        child.Find("BgTexture").gameObject.SetActive(false);

        // In partner mode the card holds the hero itself, which USE reads back.
        if (xiaohuoban.IsShow)
            child.GetComponent<GUIItem>().GameProperty = vo;

        Transform trans1 = child.Find("info");
        trans1.gameObject.SetActive(true);
        DiZiData data = DiZiCofigData.getSelf().dataDic[vo.showId];


        UITools.SetUITexture(child.FindChild("info/show"), "role/" + data.showId + "/" + data.showId + "_shenti");
        child.FindChild("info/show").GetComponent<UITexture>().MakePixelPerfect();
        UITools.SetUILabel3(child.FindChild("info/name"), data.name, data.quality);
        UITools.SetUILabel(child.FindChild("info/Label2"), data.attrStr);

        UITools.SetUILabel(child.FindChild("info/level"), vo.lv + "级(" + vo.breakLv + ")");
        UITools.SetUILabel(child.FindChild("info/shenjia"), vo.price + "");


        child.FindChild("info/pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.quality);
        // Disciples with loc -2 get the 已助威 marker.
        if (vo.loc == -2)
        {
            UITools.SetUILabel(child.Find("info/chuzhan/Label"), "已助威");
            child.Find("info/chuzhan/Sprite (redDi1)").GetComponent<UISprite>().spriteName = "lvbiao";
            child.Find("info/chuzhan").gameObject.SetActive(true);
        }
        if (xiaohuoban.IsShow)
        {


            child.FindChild("info/diziHuanRenUI").gameObject.SetActive(false);
            UITools.SetUILabel(child.FindChild("info/diziShangZhenUI/Label"), "使用");
            UIButtonMessage bm = child.FindChild("info/diziShangZhenUI").GetComponent<UIButtonMessage>();
            bm.target = gameObject;
            bm.functionName = "USE";

        }
        else
        {
            // In normal mode the card holds [itemid, showId] for a deploy or [loc, showId] for a
            // replacement, and ShangZhenClick or HuanRenClick reads it back. Only the matching
            // button stays visible.
            if (Buttonflag == "shangzhen")
            {
                GUIItem item = child.GetComponent<GUIItem>();
                List<int> temps = new List<int>();
                temps.Add(itemid);
                temps.Add(vo.showId);
                item.GameProperty = temps;
                child.FindChild("info/diziShangZhenUI").GetComponent<UIButtonMessage>().target = gameObject;
                child.FindChild("info/diziHuanRenUI").gameObject.SetActive(false);
            }
            else
            {
                GUIItem item = child.GetComponent<GUIItem>();
                List<int> temps = new List<int>();
                temps.Add(this.loc);
                temps.Add(vo.showId);
                item.GameProperty = temps;
                child.FindChild("info/diziHuanRenUI").GetComponent<UIButtonMessage>().target = gameObject;
                child.FindChild("info/diziShangZhenUI").gameObject.SetActive(false);
            }
        }



        // Clicking the card itself opens the disciple popup through ShowDiZiTips; the type passed
        // is always "sz" here.
        UIButtonMessage btnMsg = child.GetComponent<UIButtonMessage>();
        if (btnMsg == null)
            btnMsg = child.gameObject.AddComponent<UIButtonMessage>();
        btnMsg.target = gameObject;
        btnMsg.functionName = "ShowDiZiTips";
        Dictionary temp2 = new Dictionary();
        temp2["hero"] = vo;
        temp2["type"] = "sz";
        btnMsg.data = temp2;
    }

    /// <summary>
    /// Builds the popup arguments: the hero, one button, and that button's name, target and
    /// handler, which is ShangZhenClick for type "sz" and HuanRenClick otherwise.
    /// </summary>
    void ShowDiZiTips(Dictionary d)
    {
        Log.log("dizi tips");
        Dictionary temp = new Dictionary();
        temp["hero"] = d["hero"];
        temp["btnNum"] = 1;
        string temp1 = (d["type"] == "sz") ? "btnShangZhen" : "btnHuanRen";
        temp[temp1] = string.Empty;
        temp[temp1 + "_target"] = gameObject;
        temp[temp1 + "_functionName"] = (d["type"] == "sz") ? "ShangZhenClick" : "HuanRenClick";
        TanChuKuangControl.Instance.Show(TanChuKuangType.DiZiInfo, temp);
    }


    /// <summary>
    /// Shows the loading cover, and after 0.2 s removes it and shows the tutorial pointer for the
    /// current GuideManager step, if one matches. Steps 10, 52 and 56 point at a slot, 11, 53 and
    /// 57 at the first card's deploy button, and 12, 54 and 58 at the close button. Steps 52-54
    /// need the First state of the second deploy run, and steps 56-58 need the Second state.
    /// </summary>
    void CheckGuild()
    {
        Loading.Instance.isLoading(true);//上阵界面加载开启新手引导需要时间
        DelayManager.instance.delayToFunction(0.2f, () =>
        {
            Loading.Instance.isLoading(false);
            Debug.LogError("进入到这儿啊");
            if (GuideManager.NowIndex == 10)
            {
                GuideManager.Instance.showGuide(10, transform.FindChild("BuZhen/Left/1").gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));
            }
            else if (GuideManager.NowIndex == 12)
            {
                Debug.LogError("进入到这里面");
                GuideManager.Instance.showGuide(12, transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
            else if (GuideManager.NowIndex == 11)
            {
                if (tar != null)
                {
                    GuideManager.Instance.showGuide(11, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13));
                }
            }
            else if (GuideManager.NowIndex == 52 && minWeizhi != -1 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                // A pending one-shot callback runs once, and its flag is cleared before step 52 is
                // shown.
                if (TipsGuideControl.SpecialFlagForShangZhen)
                {
                    TipsGuideControl.SpecialFlagForShangZhen = false;
                    if (TipsGuideControl.SpecialCallBackForShangZhen != null)
                        TipsGuideControl.SpecialCallBackForShangZhen();
                }
                GuideManager.Instance.showGuide(52, transform.FindChild("BuZhen/Left/" + minWeizhi).gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));

            }
            else if (GuideManager.NowIndex == 53 && tar != null && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                GuideManager.Instance.showGuide(53, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13));
            }
            else if (GuideManager.NowIndex == 54 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.First)
            {
                GuideManager.Instance.showGuide(54, transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
            else if (GuideManager.NowIndex == 56 && minWeizhi != -1 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(56, transform.FindChild("BuZhen/Left/" + minWeizhi).gameObject, new Vector2(290, -80), new Vector3(52, 26, 0));
            }
            else if (GuideManager.NowIndex == 57 && tar != null && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(57, tar.FindChild("info/diziShangZhenUI").gameObject, new Vector2(0, 29.20236f), new Vector3(100, 13));
            }
            else if (GuideManager.NowIndex == 58 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                GuideManager.Instance.showGuide(58, transform.Find("BuZhen/Close").gameObject, new Vector2(0, 29.20236f), new Vector3(-38, -7, 0));
            }
        });
    }

    /// <summary>
    /// Closes the picker and returns to the panel that opened it. IsShow is read before it is
    /// cleared, so the partner panel is reopened when the picker came from there.
    /// </summary>
    void Back()
    {
        Debug.LogError("<<<<<123");
        NGUITools.Destroy(shangzhenTrans);
        if (xiaohuoban.IsShow)
        {
            transform.FindChild("XiaoHuoBan").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("BuZhen").gameObject.SetActive(true);
        }
        transform.FindChild("Tab").gameObject.SetActive(true);
        xiaohuoban.IsShow = false;
        Debug.LogError("<<<<<124");
        CheckGuild();
        Debug.LogError("<<<<<125");
    }

    /// <summary>
    /// The clicked button sits two levels below the card, whose GUIItem holds the payload SetItem
    /// stored. The payload is sent as "ZHENFA", and then the picker closes.
    /// </summary>
    void ShangZhenClick(GameObject gameObj)
    {
        Debug.LogError("<<<<<<<<asd");
        Loading.Instance.isLoading(true);

        List<int> temps = (List<int>)gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Debug.LogError("<<<<<<<<uyy");
        NetFacade.GetInstance().SendNotification("ZHENFA", temps);
        Debug.LogError("<<<<<<<<hhhh");
        Back();
    }

    /// <summary>
    /// If a lujianUI(Clone) object exists under the GUI root, a background texture is set first.
    /// Then the screen closes, the picker is destroyed and partner mode is reset.
    /// </summary>
    protected override void Close()
    {
        if (GUIManage.Instance.transform.Find("lujianUI(Clone)") != null)
        {
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
        }
        base.Close();
        NGUITools.Destroy(shangzhenTrans);
        xiaohuoban.IsShow = false;
    }

    /// <summary>
    /// 换阵点击返回时间
    /// </summary>
    /// <param name="gameObj"></param>
    void HuanRenClick(GameObject gameObj)
    {
        // Works like ShangZhenClick with the card's [loc, showId] payload, and also hides the tips
        // box.
        List<int> temps = (List<int>)gameObj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHENFA", temps);

        tipsGameObj.SetActive(false);
        Back();
    }

    /// <summary>
    /// 切换阵法信息
    /// </summary>
    /// <param name="gameObj"></param>
    void MyClick(GameObject gameObj)
    {
        // Forwards to the ZhenFa tab as if it had been clicked; if nothing there receives OnClick,
        // nothing happens.
        transform.FindChild("Tab/ZhenFa").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 帮助
    /// </summary>
    void Helper()
    {
        // Opens help entry 1001; the first callback hides this screen and the second shows it
        // again.
        SetUpUIControler.showHelper(1001, () => {
            gameObject.SetActive(false);
        }, () => {
            gameObject.SetActive(true);

        }
        );
    }

    /// <summary>
    /// Set true by ChaKan when it opens the detail view; InitData clears it.
    /// </summary>
    private static bool isDiZi = false;

    public static bool IsDiZi
    {
        get { return isDiZi; }
        set { isDiZi = value; }
    }

    /// <summary>
    /// 查看详细信息
    /// </summary>
    /// <param name="gameObj"></param>
    void ChaKan(GameObject gameObj)
    {
        // Hides this screen and opens diziAboutUI for the disciple last shown in the tips box
        // (tempVo).
        this.gameObject.SetActive(false);

        isDiZi = true;
        Dictionary temp = new Dictionary();
        temp["showId"] = tempVo.showId;
        GameObject diziAboutUI = GUIManage.Instance.RequestFirstUI("diziAboutUI", temp);
    }

    
    /// <summary>
    /// item选择武器使用
    /// </summary>
    /// <param name="gameObj"></param>
    void USE(GameObject gameObj)
    {
        
       
        // Back runs first and clears IsShow; the data below comes from the selected partner slot
        // and from the card, not from that flag.
        this.Back();

        // The partner slot gives the position, and the card's hero gives both its config id and
        // its unique id.
        xiaohuobanVO2 vo1 = (xiaohuobanVO2)xiaohuoban.Instance.SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        HeroPlayerInfoVO vo2 = (HeroPlayerInfoVO)gameObj.transform.parent.parent.transform.GetComponent<GUIItem>().GameProperty;
        Dictionary dic = new Dictionary();
        dic["loc"] = vo1.loc;
        dic["diziID"] = vo2.showId;
        dic["diziOnlyID"] = vo2.id;
        PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("XIAOHUOBAN_SHANGZHEN", dic);
        Loading.Instance.isLoading(true);
    }
}
