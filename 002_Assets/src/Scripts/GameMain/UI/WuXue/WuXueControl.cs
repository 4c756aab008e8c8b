/*
 * Runs a skill screen with two views. One is a paged list of the player's skills that can be
 * filtered by a leiXing1 category. The other is an upgrade view where up to five unequipped skills
 * are picked as material for one chosen skill. Awake builds five page controllers and the five
 * skill lists that showWuxuePanel hands to them, and InitData then shows page 0. Clicking an
 * item's upgrade1Panel goes through ChangeUI to InitLevelUI, which fills a grid of four-slot
 * groups that Update pages in and out as the player scrolls. SkillLevelButton sends the selection
 * as a WUXUE_LEVEL notification, and WuXueLevelCallBack rebuilds the upgrade view and the lists
 * and marks every page for refresh.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using game.facade.data;
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.facade.net;

/// <summary>
/// 武学面板控制
/// </summary>
public class WuXueControl : GUIControl
{

    /// <summary>
    /// Returns the instance stored in wxc, which Awake assigns, so other classes can reach the
    /// active panel without holding a reference to it.
    /// </summary>
    public static WuXueControl Instance
    { get { return wxc; } }

    /// <summary>
    /// Number of tabbed pages. Awake creates this many controllers and needUpdateFlag entries, and
    /// getTheData builds the same number of lists (all skills plus leiXing1 values 1 to 4), so the
    /// three must stay in step.
    /// </summary>
    const int maxPage = 5;
    /// <summary>
    /// Most candidate items shown at once in the upgrade grid: 20 items is five groups of four.
    /// Update's paging arithmetic subtracts 5 from CurrentHead because of this value.
    /// </summary>
    const int maxItem = 20;

    /// <summary>
    /// Group transforms currently alive in the upgrade grid, kept in display order. Update removes
    /// from one end and adds at the other so the window stays five groups long.
    /// </summary>
    LinkedList<UnityEngine.Transform> pages = new LinkedList<UnityEngine.Transform>();
    UIDraggablePanel leveldragglePanel;
    /// <summary>
    /// Turns on scroll paging in Update. InitLevelUI sets it only when there are more than maxItem
    /// candidates, and ChangeUI clears it on leaving the upgrade view.
    /// </summary>
    bool dynamicFlag = false;
    /// <summary>
    /// Index of the next group to load at the bottom of the upgrade grid, so the visible groups are
    /// CurrentHead-5 through CurrentHead-1. For example, with CurrentHead 5 the groups 0 to 4 are
    /// shown.
    /// </summary>
    int CurrentHead = 0;
    /// <summary>
    /// Scroll value from the last frame in which the panel had no momentum. Update pages only when
    /// the current value equals it, meaning the bar has stayed still for two such frames.
    /// </summary>
    float perFrameScrollValue = 0;

    /// <summary>
    /// Paging guard: 1 means idle and 2 means a page swap is in progress. Update returns early
    /// unless the value is 1.
    /// </summary>
    int addFlag = 1;

    public Transform uiGrid;
    public Transform levelUIGrid;
    /// <summary>
    /// Index of the page last shown by showWuxuePanel. ChangeUI uses it to reopen the same page
    /// when leaving the upgrade view.
    /// </summary>
    int currentType;

    static WuXueControl wxc;
    /// <summary>
    /// The skill whose upgrade view is open. ChangeUI sets it from the clicked item, and
    /// WuXueLevelCallBack replaces it with the proxy's matching entry by skillId.
    /// </summary>
    public HeroPlayerSkillVO currentVO;

    //level 列表信息
    List<HeroPlayerSkillVO> levelskill = new List<HeroPlayerSkillVO>();

    /// <summary>
    /// One controller per page, built in Awake in page order, so list index equals page index and
    /// the same index selects from allSkilldatas.
    /// </summary>
    List<panelContoler<HeroPlayerSkillVO>> allWuXuePanlesControlers = new List<panelContoler<HeroPlayerSkillVO>>();

    /// <summary>
    /// Every direct child of this object, collected in Awake. showWuxuePanel activates the one
    /// named wuxuePanel and hides the others.
    /// </summary>
    List<GameObject> allBigPanels = new List<GameObject>();

    /// <summary>
    /// Index 0 holds every skill. Indexes 1 to 4 hold the skills whose leiXing1 is 1 to 4.
    /// getTheData rebuilds all five lists.
    /// </summary>
    List<List<HeroPlayerSkillVO>> allSkilldatas = new List<List<HeroPlayerSkillVO>>();
    /// <summary>
    /// One flag per page, set by WuXueLevelCallBack. showWuxuePanel passes the flag to the page
    /// controller and then clears it, so each page refreshes once after an upgrade.
    /// </summary>
    List<bool> needUpdateFlag = new List<bool>();

    /// <summary>
    /// Item transforms created by SetItem and setdata. SetShowType filters these by category.
    /// </summary>
    List<Transform> list = new List<Transform>();
    /// <summary>
    /// Skills ticked as upgrade material. ClickBox keeps at most five, and UpdateSkillLevelUI and
    /// SkillLevelButton read them.
    /// </summary>
    List<HeroPlayerSkillVO> listSkillVO = new List<HeroPlayerSkillVO>();

    /// <summary>
    /// 数据刷图
    /// </summary>
    private void Update()
    {
        // Lets every page controller whose list has been built advance each frame. This runs
        // before the paging guard, so it happens even during a page swap.
        for (int a = 0; a < allWuXuePanlesControlers.Count; a++)
        {
            if (allWuXuePanlesControlers[a].ListHadInit)
            {
                allWuXuePanlesControlers[a].update();
            }
        }
        if (addFlag != 1)
        {
            return;
        }

        if (dynamicFlag)
        {
            // Paging is checked only once the drag has fully stopped, so a page swap never happens
            // mid-fling.
            if (leveldragglePanel.currentMomentum.magnitude == 0)
            {
                float temp = leveldragglePanel.verticalScrollBar.scrollValue;
                // A bar value above 0.74 that has not moved since the last check means the player
                // is resting near the bottom, so the next group is loaded.
                if (temp == perFrameScrollValue && temp > 0.74f)
                {
                    // A group at CurrentHead exists only if its first item index is inside
                    // levelskill. For example, with 22 candidates and CurrentHead 5, 20 is less
                    // than 22, so items 20 and 21 can load.
                    if ((CurrentHead * 4) < levelskill.Count && addFlag == 1)
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);
                        
                        //自动数据，注意一点，就是技能界面显示必须满四个，不能留空
                        Transform oldMin = pages.First.Value;
                        pages.RemoveFirst();
                        // The top group is destroyed immediately rather than deferred, so the
                        // grid's child list and Reposition no longer include it when the new group
                        // is laid out in this same frame.
                        GameObject.DestroyImmediate(oldMin.gameObject);
                        oldMin = null;
                        // If the group after this one would still start inside the list, this
                        // group is full, so exactly four items load. Otherwise the else branch
                        // loads only up to the end of the list.
                        if (((CurrentHead + 1) * 4) < levelskill.Count)
                        {
                            // Item i goes into group i/4, slot i%4. The division is on integers,
                            // so CeilToInt does not change it: i = 21 lands in SkillItem_5, Item1.
                            for (int i = (CurrentHead * 4); i < ((CurrentHead + 1) * 4) ; i++)
                            {
                                //添加WuGData
                                Transform skillGroup = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((float)(i / 4)));
                                // A group is created only if no child has this name yet. New
                                // groups are appended, so pages keeps display order.
                                if (skillGroup == null)
                                {
                                    skillGroup = ((GameObject)GameObject.Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                    skillGroup.parent = levelUIGrid;
                                    skillGroup.localScale = UnityEngine.Vector3.one;
                                    skillGroup.name = "SkillItem_" + Mathf.CeilToInt((float)(i / 4));
                                    pages.AddLast(skillGroup);
                                }
                                Transform skillItem = skillGroup.Find("Item" + i % 4);
                                InitLevelUIGrid(levelskill[i], skillItem);
                            }
                        }
                        else
                        {
                            // Tail group: with 22 candidates and CurrentHead 5, only items 20 and
                            // 21 are bound. Slots Item2 and Item3 of that group are not touched by
                            // this loop.
                            for (int i = (CurrentHead * 4); i < levelskill.Count; i++)
                            {
                                //添加WuGData
                                Transform skillGroup = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((float)(i / 4)));
                                if (skillGroup == null)
                                {
                                    skillGroup = ((GameObject)GameObject.Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                    skillGroup.parent = levelUIGrid;
                                    skillGroup.localScale = UnityEngine.Vector3.one;
                                    skillGroup.name = "SkillItem_" + Mathf.CeilToInt((float)(i / 4));
                                    pages.AddLast(skillGroup);
                                }
                                Transform skillItem = skillGroup.Find("Item" + i % 4);
                                InitLevelUIGrid(levelskill[i], skillItem);
                            }
                        }
                        CurrentHead++;
                        levelUIGrid.GetComponent<UIGrid>().Reposition();
                        // The bar is put back at the middle so the new content sits away from both
                        // thresholds and the next swap needs a fresh scroll.
                        leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                        leveldragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                else if (temp == perFrameScrollValue && temp < 0.26f)
                {
                    // CurrentHead above 5 means at least one group has scrolled off the top. At 5
                    // the first group is already visible, so scrolling up does nothing.
                    if (CurrentHead > 5 && addFlag == 1)
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);

                        Transform oldMax = pages.Last.Value;
                        pages.RemoveLast();
                        GameObject.DestroyImmediate(oldMax.gameObject);
                        oldMax = null;
                        // Refills the group just above the visible window. With CurrentHead 6 this
                        // is i = 0 to 3, recreated as SkillItem_0 and pushed to the front of
                        // pages.
                        for (int i = (CurrentHead - 5 - 1) * 4; i < (CurrentHead - 5) * 4; i++)
                        {
                            //添加WuGData
                            Transform skillGroup = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((float)(i / 4)));
                            if (skillGroup == null)
                            {
                                skillGroup = ((GameObject)GameObject.Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                                skillGroup.parent = levelUIGrid;
                                skillGroup.localScale = UnityEngine.Vector3.one;
                                skillGroup.name = "SkillItem_" + Mathf.CeilToInt((float)(i / 4));
                                pages.AddFirst(skillGroup);
                            }
                            Transform skillItem = skillGroup.Find("Item" + i % 4);
                            InitLevelUIGrid(levelskill[i], skillItem);
                        }
                        CurrentHead--;
                        levelUIGrid.GetComponent<UIGrid>().Reposition();
                        leveldragglePanel.verticalScrollBar.scrollValue = 0.5f;
                        leveldragglePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;
                    }
                }
                // Recorded only while the panel is still, so the next frame's comparison means the
                // bar did not move.
                perFrameScrollValue = leveldragglePanel.verticalScrollBar.scrollValue;
            }
        }
    }

    /// <summary>
    /// 展示武学相关面板 
    /// </summary>
    private void showWuxuePanel(int type, bool show)
    {
        // Only the panel named wuxuePanel stays active, so calling this from the upgrade view also
        // hides that view.
        for (int a = 0; a < allBigPanels.Count; a++)
        {
            if (allBigPanels[a].name.Equals("wuxuePanel"))
            {
                allBigPanels[a].SetActive(true);
            }
            else
            {
                allBigPanels[a].SetActive(false);
            }
        }

        currentType = type;
        // The type is used directly as an index. It must be 0 to 4, matching both allSkilldatas
        // and the controller list.
        List<HeroPlayerSkillVO> data = allSkilldatas[type];
        if (needUpdateFlag[type])
        {
            UnityEngine.Debug.LogError("type:" + type + "需要更新");
        }
        // The static helper receives every controller and the page index, plus the refresh flag,
        // which tells that page to rebuild from data when true.
        panelContoler<HeroPlayerSkillVO>.show(allWuXuePanlesControlers, type, show, ref data, needUpdateFlag[type]);
        // The flag is cleared only after show has used it, so one refresh handles the stale data.
        if (needUpdateFlag[type])
        {
            needUpdateFlag[type] = false;
        }
    }

    /// <summary>
    /// Rebuilds allSkilldatas from the player's skill list in the proxy. Awake must call this
    /// before InitData, because showWuxuePanel indexes into the result.
    /// </summary>
    private void getTheData()
    {
        SchoolInfoVO svo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        List<HeroPlayerSkillVO> data = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> dataTemp = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> dataTempNo = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> data2 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> data3 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> data4 = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> data5 = new List<HeroPlayerSkillVO>();

        // Skills with a non-empty diZiStr are listed before the rest, and each part is sorted on
        // its own by sortSkill.
        foreach (HeroPlayerSkillVO item in svo.skillList)
        {
            if (item.diZiStr == string.Empty)
            {
                dataTempNo.Add(item);
            }
            else
            {
                dataTemp.Add(item);
            }
        }

        dataTemp.Sort(sortSkill);
        dataTempNo.Sort(sortSkill);
        data.AddRange(dataTemp);
        data.AddRange(dataTempNo);
        // Cleared here so repeated calls from WuXueLevelCallBack replace the five lists rather
        // than append to them.
        allSkilldatas.Clear();
        allSkilldatas.Add(data);
        for (int b = 0; b < data.Count; b++)
        {
            // Each skill is looked up in the config by orderId and filed by its leiXing1. A value
            // outside 1 to 4 leaves the skill only in list 0.
            int a = JiNengConfigData.getSelf().getWuXueData(data[b].orderId).leiXing1;
            if (a == 1)
            {
                data2.Add(data[b]);
            }
            if (a == 2)
            {
                data3.Add(data[b]);
            }
            if (a == 3)
            {
                data4.Add(data[b]);
            }
            if (a == 4)
            {
                data5.Add(data[b]);
            }
        }
        allSkilldatas.Add(data2);
        allSkilldatas.Add(data3);
        allSkilldatas.Add(data4);
        allSkilldatas.Add(data5);
    }

    /// <summary>
    /// Rebuilds the flat item list under uiGrid from scratch, using the same ordering as
    /// getTheData, and clears list first so SetShowType only sees the new items.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        Loading.Instance.isLoading(true);
        list.Clear();
        int childCount = uiGrid.childCount;
        // Children are destroyed from the last index down, so the indexes still to be visited are
        // not affected by each removal.
        for (int i = childCount - 1; i >= 0; --i)
        {
            NGUITools.Destroy(uiGrid.GetChild(i).gameObject);
        }
        SchoolInfoVO svo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        List<HeroPlayerSkillVO> data = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> dataTemp = new List<HeroPlayerSkillVO>();
        List<HeroPlayerSkillVO> dataTempNo = new List<HeroPlayerSkillVO>();

        foreach (HeroPlayerSkillVO item in svo.skillList)
        {
            if (item.diZiStr == string.Empty)
            {
                dataTempNo.Add(item);
            }
            else
            {
                dataTemp.Add(item);
            }
        }

        dataTemp.Sort(sortSkill);
        dataTempNo.Sort(sortSkill);
        data.AddRange(dataTemp);
        data.AddRange(dataTempNo);

        for (int i = 0; i < data.Count; i++)
        {
            SetItem(data[i]);
        }

        // Asks the grid to lay out on its next update instead of at once, after all items are
        // parented.
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Creates one TipsSkills item for the given skill under uiGrid, binds the skill to its
    /// GUIItem, wires its buttons back to this object, and fills its labels from the config.
    /// </summary>
    void SetItem(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        Transform item = (GameObject.Instantiate(Resources.Load("UI/WuXue/TipsSkills")) as GameObject).transform;

        // Keeps the text before the first '(', so an instance named TipsSkills(Clone) becomes
        // TipsSkills.
        item.name = item.name.Split('(')[0];
        item.GetComponent<GUIItem>().GameProperty = vo;
        // The upgrade1Panel child calls ChangeUI, whose name check opens the upgrade view. A click
        // on the item itself calls ShowTips.
        UIButtonMessage btn = item.FindChild("upgrade1Panel").GetComponent<UIButtonMessage>();
        btn.target = this.gameObject;
        btn.functionName = "ChangeUI";
        btn = item.GetComponent<UIButtonMessage>();
        btn.target = this.gameObject;
        btn.functionName = "ShowTips";

        item.parent = uiGrid;
        item.localPosition = -Vector3.forward;
        item.localScale = Vector3.one;
        UITools.SetUILabel3(item.FindChild("LabelName"), data.name, data.pingZhi);
        UITools.SetUILabel(item.FindChild("LabelLevel"), vo.lv + "级");
        UITools.SetUISprite2(item.FindChild("Sprite (20)"), data.pingZhi);

        SetWuXueType1(item.FindChild("equipCao/Sprite (zhuangbei009)"), data.leiXing1);

        string tempStr = GetWuXueType(data.leiXing2);
        // When shangHaiXiShuStr is "-1", the line shows a stat from shuXingJiaCheng instead. That
        // field is "key:value": the key picks an entry in ShuXingJianSuoConfigData, and the value
        // is scaled by 100 and followed by "%" when the entry is a percentage.
        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            var st = data.shuXingJiaCheng.Split(':');
            var sd = ShuXingJianSuoConfigData.getSelf().data[st[0]];
            tempStr = sd.show;
            tempStr += "+" + UITools.GetShenJia(st[1], vo.lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty);
        }
        else
        {
            tempStr += UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv, 1);
        }

        UITools.SetUILabel(item.FindChild("Label1"), tempStr);

        UITools.SetUITexture(item.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
        UITools.SetUISprite(item.FindChild("equipCao/Sprite (MPXX0039)"), data.pingZhi);
        UITools.SetUILabel(item.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia, vo.lv, 1).ToString());
        UITools.SetUILabel(item.FindChild("LabelNumber1"), data.zhenQiZhanYong.ToString());

        // The equip text and its icon appear only when diZiStr is not empty.
        tempStr = vo.diZiStr.Equals(string.Empty) ? string.Empty : "装备于" + vo.diZiStr;
        UITools.SetUILabel(item.FindChild("LabelEquip"), tempStr);
        if (tempStr == null || tempStr.Equals(string.Empty))
        {
            item.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        }

        list.Add(item);
    }

    /// <summary>
    /// Sets up the singleton, the panel list and the five page controllers, then builds the skill
    /// lists. It finishes before InitData, which relies on all of them.
    /// </summary>
    public void Awake()
    {
        wxc = this;
        for (int a = 0; a < base.transform.childCount; a++)
        {
            allBigPanels.Add(base.transform.GetChild(a).gameObject);
        }

        allWuXuePanlesControlers.Clear();
        for (int b = 0; b < maxPage; b++)
        {
            // Page b is made from three children: wuxuePanel/DraggablePanelb, its UIGrid, and the
            // label wuxuePanel/Pagesb.
            UIGrid uig = base.transform.Find("wuxuePanel/DraggablePanel" + b.ToString() + "/UIGrid").GetComponent<UIGrid>();
            UIDraggablePanel udg = base.transform.Find("wuxuePanel/DraggablePanel" + b.ToString()).GetComponent<UIDraggablePanel>();
            UILabel ul = base.transform.Find("wuxuePanel/Pages" + b.ToString()).GetComponent<UILabel>();
            if (uig == null || udg == null || ul == null)
            {
                UnityEngine.Debug.LogError("数据为空！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
            }
            // Each controller gets setdata to fill its items and sort to order the grid's children
            // by number.
            allWuXuePanlesControlers.Add(new panelContoler<HeroPlayerSkillVO>(udg, uig, ul, setdata, sort));
            needUpdateFlag.Add(false);
        }
        allSkilldatas.Clear();
        getTheData();

        // This panel's scroll bar and momentum drive the paging in Update.
        leveldragglePanel = base.transform.Find("upgrade1Panel/Panel").GetComponent<UIDraggablePanel>();
    }

    /// <summary>
    /// 设置函数，依据是头尾判断，直接更新！！！！！！！！！！
    /// </summary>
    void setdata(ref List<HeroPlayerSkillVO> datas, int begain, int end, ref UIGrid grid, ref LinkedList<Transform> pages, bool IsAddFromTail)
    {
        UnityEngine.Debug.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
        for (int a = begain; a < end; a++)
        {
            Transform t = grid.transform;
            string s = "skillGroup_";
            Transform skillGroup = t.Find(s + Mathf.CeilToInt((float)(a / 4)));
            if (skillGroup == null)
            {
                skillGroup = ((GameObject)GameObject.Instantiate(Resources.Load("UI/WuXue/skillGroup"))).transform;
                skillGroup.parent = grid.transform;
                skillGroup.localPosition = Vector3.zero;
                skillGroup.localRotation = Quaternion.identity;
                skillGroup.localScale = UnityEngine.Vector3.one;
                skillGroup.name = s + (a / 4);
                // Adding at the head is for content that comes before the current window, so pages
                // keeps display order.
                if (IsAddFromTail)
                {
                    pages.AddLast(skillGroup);
                }
                else
                {
                    pages.AddFirst(skillGroup);
                }
            }
            Transform skillItem = skillGroup.Find("TipsSkills_" + a % 4);
            // Each group slot has a placeholder background that is hidden once real data fills
            // that slot.
            skillGroup.Find("BgTexture_" + a % 4).gameObject.SetActive(false);
            skillItem.gameObject.SetActive(true);

            skillItem.GetComponent<GUIItem>().GameProperty = datas[a];

            UIButtonMessage btnUpGrade = skillItem.FindChild("upgrade1Panel").GetComponent<UIButtonMessage>();
            btnUpGrade.target = this.gameObject;
            btnUpGrade.functionName = "ChangeUI";
            Transform btnShowToolTip = skillItem.Find("equipCao/ButtonFind");
            // The tooltip button gets its UIButtonMessage and GUIItem only the first time. Later
            // calls find them in place and only rebind GameProperty below.
            if (btnShowToolTip.GetComponent<UIButtonMessage>() == null)
            {
                UnityEngine.Debug.LogError("没有家 button");
                UIButtonMessage btnTooltip = btnShowToolTip.gameObject.AddComponent<UIButtonMessage>();
                btnTooltip.target = this.gameObject;
                btnTooltip.functionName = "ShowTips";
                if (btnShowToolTip.GetComponent<GUIItem>() == null)
                {
                    GUIItem guiITem = btnShowToolTip.gameObject.AddComponent<GUIItem>();
                    guiITem.GameProperty = datas[a];
                }
            }
            // Rebound on every fill, so when a recycled slot shows a different skill its tooltip
            // opens the new skill.
            GUIItem tipItem = btnShowToolTip.GetComponent<GUIItem>();
            if (tipItem != null)
            {
                tipItem.GameProperty = datas[a];
            }

            JiNengData data = JiNengConfigData.getSelf().getWuXueData(datas[a].orderId);
            UITools.SetUILabel3(skillItem.FindChild("LabelName"), data.name, data.pingZhi);
            UITools.SetUILabel(skillItem.FindChild("LabelLevel"), datas[a].lv + "级");
            UITools.SetUISprite2(skillItem.FindChild("Sprite (20)"), data.pingZhi);
            SetWuXueType1(skillItem.FindChild("equipCao/Sprite (zhuangbei009)"), data.leiXing1);

            string tempStr = GetWuXueType(data.leiXing2);
            if (data.shangHaiXiShuStr.Equals("-1"))
            {
                var st = data.shuXingJiaCheng.Split(':');
                var sd = ShuXingJianSuoConfigData.getSelf().data[st[0]];
                tempStr = sd.show;
                tempStr += "+" + UITools.GetShenJia(st[1], datas[a].lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty);
            }
            else
            {
                tempStr += UITools.GetShenJia(data.shangHaiXiShuStr, datas[a].lv, 1);
            }
            UITools.SetUILabel(skillItem.FindChild("Label1"), tempStr);
            UITools.SetUITexture(skillItem.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
            UITools.SetUISprite(skillItem.FindChild("equipCao/Sprite (MPXX0039)"), data.pingZhi);
            UITools.SetUILabel(skillItem.FindChild("LabelNumber2"), UITools.GetShenJia(data.shenJia,datas[a].lv,1).ToString() );
            UITools.SetUILabel(skillItem.FindChild("LabelNumber1"), data.zhenQiZhanYong.ToString());
            tempStr = datas[a].diZiStr.Equals(string.Empty) ? string.Empty : "装备于" + datas[a].diZiStr;
            UITools.SetUILabel(skillItem.FindChild("LabelEquip"), tempStr);
            if (tempStr == null|| tempStr.Equals(string.Empty))
            {
                skillItem.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
            }
            // Filled slots are also recorded in list, so they are included in SetShowType's
            // filtering.
            list.Add(skillItem);
        }
        UnityEngine.Debug.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
    }

    /// <summary>
    /// 初始化UI界面
    /// </summary>
    protected override void InitData()
    {
        // Sends InitUI to every component on this object that has it, before page 0 is shown.
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        showWuxuePanel(0, true);
    }

    /// <summary>
    /// Sorts by the config's pingZhi, highest first, by comparing the second value against the
    /// first. For example, a skill with pingZhi 5 comes before one with 3.
    /// </summary>
    int sortSkill(HeroPlayerSkillVO skill1, HeroPlayerSkillVO skill2)
    {
        JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
        JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);

        return data2.pingZhi.CompareTo(data1.pingZhi);
    }

    /// 根据名字对武学的排序
    int SortByName(Transform a, Transform b)
    {
        string aName = a.name;
        string[] aNames = aName.Split('_');
        int aNum = -1;
        if (aNames != null && aNames.Length > 1)
        {
            aNum = Convert.ToInt32(aNames[1]);
        }

        string bName = b.name;
        string[] bNames = bName.Split('_');
        int bNum = -1;
        if (bNames != null && bNames.Length > 1)
        {
            bNum = Convert.ToInt32(bNames[1]);
        }

        return aNum.CompareTo(bNum);
    }

    /// 自定义的排序
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }

    protected override void ChangeUIFinish(GameObject gameObj, GameObject clickItemObj)
    {
    }

    /// <summary>
    /// Binds the upgrade action to the tooltip before showing it. The tooltip's action calls
    /// SkillLevel with the clicked button.
    /// </summary>
    void ShowTips(GameObject gameObj)
    {
        UnityEngine.Debug.LogError("skill show tips");
        object obj = gameObj.GetComponent<GUIItem>().GameProperty;

        if (obj != null)
        {
            UnityEngine.Debug.LogError("obj 不为null");
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.ShengJi), new object[] { gameObj }, SkillLevel);
            Tips.ShowTips(TipsBigType.WuGong, new object[] { obj });
        }
    }

    /// <summary>
    /// Takes the button passed through ShowTips, goes up two parents to its skill slot, and clicks
    /// that slot's upgrade1Panel. That button's ChangeUI then opens the upgrade view for the same
    /// skill.
    /// </summary>
    void SkillLevel(params object[] v)
    {
        GameObject temp = (GameObject)v[0];
        HeroPlayerSkillVO tempvo = (HeroPlayerSkillVO)temp.GetComponent<GUIItem>().GameProperty;
        temp.transform.parent.parent.FindChild("upgrade1Panel").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UnityEngine.Debug.Log("技能升级");
    }

    /// <summary>
    /// The tab button's name is its page number, so a tab named "2" opens the leiXing1 = 2 list.
    /// </summary>
    void Tab(GameObject gameObj)
    {
        showWuxuePanel(Convert.ToInt32(gameObj.name), true);
    }

    /// <summary>
    /// Shows only the items in list whose leiXing1 equals type, or every item when type is 0. It
    /// then resets the scroll position because the visible set has changed.
    /// </summary>
    private void SetShowType(int type)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GUIItem item = list[i].GetComponent<GUIItem>();
            if (item != null && item.GameProperty is HeroPlayerSkillVO)
            {
                HeroPlayerSkillVO vo = (HeroPlayerSkillVO)item.GameProperty;
                JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
                // Type 0 matches every item, the same way page 0 holds every skill.
                if (data.leiXing1 == type || type == 0)
                {
                    list[i].gameObject.SetActive(true);
                }
                else
                {
                    list[i].gameObject.SetActive(false);
                }
            }
        }
        SetDrag();
    }

    void SetDrag()
    {
        // A running SpringPanel would keep moving the panel after the reset below, so it is
        // stopped first.
        SpringPanel dragPanel = uiGrid.parent.GetComponent<SpringPanel>();
        if (dragPanel != null && dragPanel.enabled == true)
            dragPanel.enabled = false;

        UIGrid grid = uiGrid.GetComponent<UIGrid>();
        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector3 pos = panel.transform.localPosition;
        // The panel's x offset and the clip centre's x are set to matching opposite values, so the
        // clip area stays in the same place on screen while the content returns to its start.
        panel.transform.localPosition = new Vector3(-2.67f, pos.y, pos.z);
        Vector4 clipRangePos = panel.clipRange;
        panel.clipRange = new Vector4(2.67f, clipRangePos.y, clipRangePos.z, clipRangePos.w);

        uiGrid.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// 武学类型1
    /// </summary>
    public static void SetWuXueType1(Transform trans, int type)
    {
        // Values outside 1 to 4 leave the sprite name empty.
        string tempStr = string.Empty;
        switch (type)
        {
            case 1:
                tempStr = "tishu";
                break;
            case 2:
                tempStr = "wuxue02";
                break;
            case 3:
                tempStr = "69";
                break;
            case 4:
                tempStr = "wuxue01";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = tempStr;
    }

    /// <summary>
    /// 武学类型2 ， 伤害
    /// </summary>
    public static void SetWuXueType2(Transform trans, int type2, string shanghai)
    {
        string tempStr = GetWuXueType(type2);
        UITools.SetUILabel(trans, tempStr + shanghai);
    }

    /// <summary>
    /// Values outside 1 to 5 fall back to the same text as 2.
    /// </summary>
    public static string GetWuXueType(int type2)
    {
        string tempStr = string.Empty;
        switch (type2)
        {
            case 1:
                tempStr = "全体";
                break;
            case 2:
                tempStr = "单体";
                break;
            case 3:
                tempStr = "横扫";
                break;
            case 4:
                tempStr = "溅射";
                break;
            case 5:
                tempStr = "贯穿";
                break;
            default:
                tempStr = "单体";
                break;
        }
        return tempStr;
    }

    protected override void ChangeUI(GameObject gameObj)
    {
        base.ChangeUI(gameObj);
        // The upgrade button is a child of the skill slot, so the slot's GUIItem holds the skill
        // to upgrade.
        if (gameObj.name.Equals("upgrade1Panel"))
        {
            currentVO = (HeroPlayerSkillVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
            InitLevelUI(true);
        }
        else if (gameObj.name.Equals("wuxuePanel"))
        {
            // If this screen was opened from a disciple's info panel, going back returns to that
            // disciple's panel and destroys this screen, instead of showing the skill list again.
            if (DiZiInfoPanel.IsDiZi == true)
            {
                DiZiInfoPanel.IsDiZi = false;

                SchoolInfoVO svo = KindUtil.GetHeroInfo();
                HeroPlayerInfoVO data = svo.diZiList[DiZiInfoPanel.CurrentDiZiShowId];


                GUIManage.Instance.removeUIFromList(this.gameObject);
                GUIManage.Instance.ShowRequestUIStr("diziAboutUI(Clone)");
                DiZiAboutControl.Instance.infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(data);
                Destroy(this.gameObject);
            }
            else
            {
                // Otherwise the upgrade view is torn down: paging stops, candidates and groups are
                // dropped, and the scroll and drag state are reset before the list page is shown
                // again.
                dynamicFlag = false;
                levelskill.Clear();
                pages.Clear();
                int curCount = levelUIGrid.childCount;
                for (int i = 0; i < curCount; i++)
                {
                    // Destroy is deferred, so childCount and the indexes stay valid for the whole
                    // loop.
                    GameObject.Destroy(levelUIGrid.GetChild(i).gameObject);
                }
                leveldragglePanel.verticalScrollBar.scrollValue = 0;
                UIPanel pan = levelUIGrid.parent.GetComponent<UIPanel>();
                pan.transform.localPosition = new Vector3(pan.transform.localPosition.x, 0, pan.transform.localPosition.z);

                UIDragOnChild dragable = levelUIGrid.gameObject.GetComponent<UIDragOnChild>();
                dragable.ReSet();
                dragable.enabled = false;
                UnityEngine.Debug.LogError("回调 wuxuepanel");
                showWuxuePanel(currentType, true);
            }
        }
    }

    /// <summary>
    /// Builds the upgrade view for currentVO, which must already be set. FromTheClient is true when
    /// the player opens the view, which also shows the selection page. The upgrade callback passes
    /// false so its result page stays visible.
    /// </summary>
    public void InitLevelUI(bool FromTheClient)
    {
        dynamicFlag = false;
        levelskill.Clear();
        pages.Clear();
        leveldragglePanel.verticalScrollBar.scrollValue = 0;
        // The selection is cleared before UpdateSkillLevelUI, so the five material slots show
        // empty and the percentage starts from zero.
        listSkillVO.Clear();

        UpdateSkillLevelUI();

        if (FromTheClient)
        {
            base.transform.FindChild("upgrade1Panel/1").gameObject.SetActive(true);
            base.transform.FindChild("upgrade1Panel/2").gameObject.SetActive(false);
        }

        int childCount = levelUIGrid.childCount;
        for (int i = childCount - 1; i >= 0; --i)
        {
            NGUITools.Destroy(levelUIGrid.GetChild(i).gameObject);
        }
        UIDragOnChild dragable = levelUIGrid.gameObject.GetComponent<UIDragOnChild>();
        dragable.enabled = true;
        UIGrid uiGrid = levelUIGrid.gameObject.GetComponent<UIGrid>();
        // Orders the groups by their numeric suffix so Reposition lays them out in index order.
        uiGrid.sortByCustom = sort;

        UIPanel pan = levelUIGrid.parent.GetComponent<UIPanel>();
        Transform tran = pan.transform;
        pan.transform.localPosition = new Vector3(pan.transform.localPosition.x, -50f, pan.transform.localPosition.z);
        pan.clipRange = new Vector4(pan.clipRange.x, -7.5f, pan.clipRange.z, pan.clipRange.w);

        levelUIGrid.GetComponent<UIGrid>().Reposition();

        JiNengData data = JiNengConfigData.getSelf().getWuXueData(currentVO.orderId);
        SchoolInfoVO schoolVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        foreach (HeroPlayerSkillVO ite in schoolVO.skillList)
        {
            // Candidates are unequipped skills other than the one being upgraded.
            if (ite.diZiStr == string.Empty && currentVO.skillId != ite.skillId)
                levelskill.Add(ite);
        }
        // Sorted by pingZhi from lowest to highest, the reverse of sortSkill.
        levelskill.Sort(
            (HeroPlayerSkillVO skill1, HeroPlayerSkillVO skill2) =>
            {
                JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
                JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);

                return data1.pingZhi.CompareTo(data2.pingZhi);
            }
            );

        int maxCount = 0;
        // At most 20 items are built at first. With more candidates, CurrentHead starts at 5 to
        // mark groups 0 to 4 as loaded, and dynamicFlag below hands the rest to Update.
        if (levelskill.Count > maxItem)
        {
            maxCount = maxItem;
            CurrentHead = 5;
        }
        else
        {
            maxCount = levelskill.Count;
        }
        // With no candidates the LabelWu hint is shown. The loop below hides it as soon as one
        // item is built.
        if (maxCount == 0)
        {
            base.transform.FindChild("upgrade1Panel/Panel/LabelWu").gameObject.SetActive(true);
        }
        for (int i = 0; i < maxCount; i++)
        {
            base.transform.FindChild("upgrade1Panel/Panel/LabelWu").gameObject.SetActive(false);
            //添加WuGData
            Transform skillGroup = levelUIGrid.Find("SkillItem_" + Mathf.CeilToInt((float)(i / 4)));
            if (skillGroup == null)
            {
                skillGroup = ((GameObject)GameObject.Instantiate(Resources.Load("UI/WuXue/SkillItem"))).transform;
                skillGroup.parent = levelUIGrid;
                skillGroup.localScale = UnityEngine.Vector3.one;
                skillGroup.name = "SkillItem_" + Mathf.CeilToInt((float)(i / 4));
                pages.AddLast(skillGroup);
            }
            Transform skillItem = skillGroup.Find("Item" + i % 4);
            InitLevelUIGrid(levelskill[i], skillItem);
        }

        #region --玩家相关属性
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label1"), schoolVO.money.ToString());
        #endregion

        UITools.SetUILabel3(base.transform.FindChild("upgrade1Panel/Label9"), data.name, data.pingZhi);
        UITools.SetUISprite2(base.transform.FindChild("upgrade1Panel/Sprite (zhuangbei009)"), data.pingZhi);
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label2"), currentVO.lv.ToString());

        string tempStr = GetWuXueType(data.leiXing2);
        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            var st = data.shuXingJiaCheng.Split(':');
            var sd = ShuXingJianSuoConfigData.getSelf().data[st[0]];
            tempStr = sd.show;
            tempStr += "+" + UITools.GetShenJia(st[1], currentVO.lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty);
        }
        else
        {
            tempStr += UITools.GetShenJia(data.shangHaiXiShuStr, currentVO.lv, 1);
        }

        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label3"), tempStr);
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label5"), tempStr);
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label4"), data.zhenQiZhanYong.ToString());
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/Label6"), GetNextLevelAttr(currentVO));
        // Upgrade cost from shenJia, computed by GetWuXueLevelMoney at the skill's current level.
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/1/Label8"), GetWuXueLevelMoney(data.shenJia, currentVO.lv).ToString());

        levelUIGrid.GetComponent<UIGrid>().Reposition();
        // Paging turns on only after the first window is fully built, so Update never sees a
        // half-filled grid.
        if (levelskill.Count > maxItem)
        {
            dynamicFlag = true;
        }
    }

    /// <summary>
    /// Binds one candidate skill to a slot, shows the slot's children, and fills its labels. A
    /// skill that is already selected comes back checked, so ticks survive when paging recreates a
    /// group.
    /// </summary>
    void InitLevelUIGrid(HeroPlayerSkillVO vo, Transform trans)
    {
        trans.GetComponent<GUIItem>().GameProperty = vo;
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(true);
        }

        // The checkbox sends its message to this object. ClickBox is the handler here that reads
        // the checkbox and the slot's GUIItem.
        trans.FindChild("Checkbox").GetComponent<UIButtonMessage>().target = this.gameObject;
        if (listSkillVO.Contains(vo))
        {
            trans.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;
        }

        trans.gameObject.SetActive(true);
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        UITools.SetUILabel3(trans.FindChild("Name"), data.name, data.pingZhi);
        UITools.SetUISprite2(trans.FindChild("Sprite (18)"), data.pingZhi);
        UITools.SetUILabel(trans.FindChild("Level"), vo.lv.ToString());
        //ngui Type 
        UITools.SetUILabel(trans.FindChild("Type"), GetWuXueType(data.leiXing2));

        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            var st = data.shuXingJiaCheng.Split(':');
            var sd = ShuXingJianSuoConfigData.getSelf().data[st[0]];
            UITools.SetUILabel(trans.FindChild("Value"), "+" + UITools.GetShenJia(st[1], vo.lv, sd.isPer ? 100 : 1) + (sd.isPer ? "%" : string.Empty));
        }
        else
        {
            UITools.SetUILabel(trans.FindChild("Value"), "+" + UITools.GetShenJia(data.shangHaiXiShuStr, vo.lv, 1).ToString());
        }

        UITools.SetUITexture(trans.FindChild("equipCao/Texture"), "Icons/icon/" + data.tuBiao);
        UITools.SetUISprite(trans.FindChild("equipCao/Sprite (MPXX0039)"), data.pingZhi);
    }

    /// <summary>
    /// shenjia holds "base;growth", and the result is round(base + lv × growth). For example,
    /// "100;20" at level 3 gives 160. Fewer than two parts throws.
    /// </summary>
    int GetWuXueLevelMoney(string shenjia, int lv)
    {
        int result = 0;
        string[] tempStr = shenjia.Split(';');
        float prices = Convert.ToSingle(shenjia.Split(';')[0]);
        float prices2 = Convert.ToSingle(shenjia.Split(';')[1]);
        result = Mathf.RoundToInt(prices + lv * prices2);
        return result;
    }

    /// <summary>
    /// Builds the stat text from two "base;growth" strings as round(base + lv × growth). For the
    /// shuXingJiaCheng case the sum is multiplied by 100 before rounding when the stat is a
    /// percentage: "0.1;0.02" at level 4 gives round(0.18 × 100) = 18, shown with "%".
    /// </summary>
    string GetNextLevelAttr(HeroPlayerSkillVO vo)
    {
        string attr = string.Empty;
        int attrValue = 0;
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);

        if (data.shangHaiXiShuStr.Equals("-1"))
        {
            var st = data.shuXingJiaCheng.Split(':');
            var sd = ShuXingJianSuoConfigData.getSelf().data[st[0]];
            st = st[1].Split(';');

            float prices = Convert.ToSingle(st[0]);
            float prices2 = Convert.ToSingle(st[1]);
            attrValue = Mathf.RoundToInt((prices + vo.lv * prices2) * (sd.isPer ? 100 : 1));
            attr = sd.show + "+" + attrValue + (sd.isPer ? "%" : string.Empty);
        }
        else
        {
            float prices3 = Convert.ToSingle(data.shangHaiXiShuStr.Split(';')[0]);
            float prices4 = Convert.ToSingle(data.shangHaiXiShuStr.Split(';')[1]);
            attrValue = Mathf.RoundToInt(prices3 + vo.lv * prices4);
            attr = WuXueControl.GetWuXueType(data.leiXing2) + "+" + attrValue;
        }
        return attr;
    }

    /// <summary>
    /// Experience this skill gives when used as material: base plus growth for each level above 1,
    /// so a level 1 skill gives just jiNengXieDaiJingYan.
    /// </summary>
    float GetCarryExp(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        float carryEXP = data.jiNengXieDaiJingYan + (vo.lv - 1) * data.jiNengXieDaiJingYanGrow;
        return carryEXP;
    }

    /// <summary>
    /// Experience the target needs for this upgrade: base plus growth × the current level.
    /// </summary>
    float GetUpExp(HeroPlayerSkillVO vo)
    {
        JiNengData data = JiNengConfigData.getSelf().getWuXueData(vo.orderId);
        float upExp = data.jiNengShengJiJingYan + vo.lv * data.jiNengShengJiJingYanGrow;
        return upExp;
    }

    void ClickBox(GameObject gameObj)
    {
        // The checkbox's parent slot holds the skill. The checkbox's current state is read before
        // the list changes, in case it needs to be flipped back.
        HeroPlayerSkillVO skillVO = (HeroPlayerSkillVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
        bool b = gameObj.GetComponent<UICheckbox>().isChecked;
        if (listSkillVO.Contains(skillVO))
        {
            listSkillVO.Remove(skillVO);
        }
        else
        {
            // A sixth pick is refused. The checkbox is set back to the opposite of the state just
            // read, so the slot does not stay ticked.
            if (listSkillVO.Count == 5)
            {
                gameObj.GetComponent<UICheckbox>().isChecked = !b;
                return;
            }
            listSkillVO.Add(skillVO);

        }
        UpdateSkillLevelUI();
    }

    /// <summary>
    /// Shows the selected skills' icons in material slots equipCao1 to equipCao5, with empty slots
    /// blanked. It then shows their total carry experience as a share of the target's upgrade
    /// experience.
    /// </summary>
    void UpdateSkillLevelUI()
    {
        float carryExp = 0;
        float totalExp = 0;
        float currentExp = GetUpExp(currentVO);
        for (int i = 1; i <= 5; i++)
        {
            int index = i - 1;
            if (index < listSkillVO.Count)
            {
                JiNengData data = JiNengConfigData.getSelf().getWuXueData(listSkillVO[index].orderId);
                Transform trans = base.transform.FindChild("upgrade1Panel/1/equipCao" + i);
                trans.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = true;
                trans.FindChild("Texture").GetComponent<UITexture>().enabled = true;
                UITools.SetUISprite(trans.FindChild("Sprite (MPXX0039)"), data.pingZhi);
                UITools.SetUITexture(trans.FindChild("Texture"), "Icons/icon/" + data.tuBiao);

                totalExp += GetCarryExp(listSkillVO[index]);
            }
            else
            {
                Transform trans = base.transform.FindChild("upgrade1Panel/1/equipCao" + i);

                trans.FindChild("Sprite (MPXX0039)").GetComponent<UISprite>().enabled = false;
                trans.FindChild("Texture").GetComponent<UITexture>().enabled = false;
            }
        }

        carryExp = totalExp / currentExp;
        // The share is capped at 60. For example, 300 carry against 1000 needed shows 30%, while
        // 800 against 1000 shows 60%.
        UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/1/Label7"), (carryExp > 0.6 ? 60 : (int)(carryExp * 100) )+ "%");
    }

    void Cancel()
    {
        // Each group child of the grid holds slots that each have a Checkbox, so every visible
        // tick is cleared before the selection list is emptied.
        for (int i = 0; i < levelUIGrid.childCount; i++)
        {
            Transform trans = levelUIGrid.GetChild(i);
            for (int j = 0; j < trans.childCount; j++)
            {
                trans.GetChild(j).FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
            }
        }
        listSkillVO.Clear();
        UpdateSkillLevelUI();
    }

    /// <summary>
    /// Refuses to send with no material selected. Otherwise it sends [target orderId, target
    /// skillId, [[orderId, skillId] for each material]] under WUXUE_LEVEL, and WuXueLevelCallBack
    /// receives the reply.
    /// </summary>
    void SkillLevelButton()
    {
        if (listSkillVO.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo("亲，请先选择消耗的忍术!");
            return;
        }

        Loading.Instance.isLoading(true);

        List<object> info = new List<object>();
        info.Add(currentVO.orderId);
        info.Add(currentVO.skillId);

        List<object> skilllist = new List<object>();
        for (int i = 0; i < listSkillVO.Count; i++)
        {
            List<object> single = new List<object>();
            single.Add(listSkillVO[i].orderId);
            single.Add(listSkillVO[i].skillId);
            skilllist.Add(single);
        }
        info.Add(skilllist);

        NetFacade.GetInstance().SendNotification("WUXUE_LEVEL", info);
    }

    public void WuXueLevelCallBack(bool isSucceed)
    {
        UnityEngine.Debug.Log("武学升级返回 = " + isSucceed);

        base.transform.FindChild("upgrade1Panel/1").gameObject.SetActive(false);
        base.transform.FindChild("upgrade1Panel/2").gameObject.SetActive(true);

        #region --玩家相关属性
        SchoolInfoVO svo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        // The proxy's entry is used in place of currentVO so the level shown below is the one
        // after the upgrade.
        for (int i = 0; i < svo.skillList.Count; i++)
        {
            if (currentVO.skillId == svo.skillList[i].skillId)
            {
                currentVO = svo.skillList[i];
                break;
            }
        }

        if (isSucceed == true)
        {
            base.transform.FindChild("upgrade1Panel/2/Sprite").GetComponent<UISprite>().spriteName = "wuxue17";
            // On success the result shows the level before and after, taking the before value as
            // one less than the new level.
            UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/2/Label7"), (currentVO.lv - 1).ToString());
            UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/2/Label8"), currentVO.lv.ToString());
        }
        else
        {
            base.transform.FindChild("upgrade1Panel/2/Sprite").GetComponent<UISprite>().spriteName = "wuxue12";
            UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/2/Label7"), currentVO.lv.ToString());
            UITools.SetUILabel(base.transform.FindChild("upgrade1Panel/2/Label8"), currentVO.lv.ToString());
        }
        #endregion

        // Rebuilt with false so the result page stays up, then the list data is rebuilt and every
        // page is flagged to refresh the next time it is shown.
        InitLevelUI(false);
        getTheData();


        for (int a = 0; a < needUpdateFlag.Count; a++)
        {
            needUpdateFlag[a] = true;
        }
    }

    /// <summary>
    /// Goes from the result page back to the selection page without rebuilding the upgrade view.
    /// </summary>
    void JiXuButton()
    {
        base.transform.FindChild("upgrade1Panel/1").gameObject.SetActive(true);
        base.transform.FindChild("upgrade1Panel/2").gameObject.SetActive(false);
    }

    protected override void Close()
    {
        // Clears the disciple flag so a later return through ChangeUI does not go to the disciple
        // screen, then clears the manager's current UI before the base close runs.
        DiZiInfoPanel.IsDiZi = false;
        GUIManage.Instance.ClearNowShowUI();
        base.Close();
    }
}
