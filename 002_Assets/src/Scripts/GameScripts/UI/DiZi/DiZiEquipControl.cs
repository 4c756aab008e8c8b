/*
 * Lists the hero's equipment that fits the disciple slot currently selected in DiZiAboutControl,
 * pages it through a panelContoler, and sends the chosen item to the server. InitData(st) sets the
 * static instance and the button mode, then UpdateData collects and sorts items into datas.
 * showPanel hands datas to the controller, which calls setdata for each visible range and sort for
 * its pages. Clicking a card opens a tip whose confirm button calls ChangeDiZiEquip. That method
 * posts ZHUANGBEI_EQUIP and closes this panel after a short delay.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
public class DiZiEquipControl : GUIControl
{

    /// <summary>
    /// Chooses the button caption in setdata: GengHuan gives "更换" and any other value gives "装备".
    /// </summary>
    private  DiZiSkillsControl.SkillType st;
    public Transform uiGrid;

    private List<Transform> list = new List<Transform>();
    /// <summary>
    /// Guide targets are static, so they are shared by every instance of this panel; setdata fills
    /// them and UpdateData shows the guides.
    /// </summary>
    private static GameObject guid21 = null;
    private static GameObject guid68 = null;
    private static bool guid21HadShow = false;
    private static bool guid68HadShow = false;
    /// <summary>
    /// Lets only one guide target be captured per instance; the first qualifying card clears it.
    /// </summary>
    private bool isSet = true;

    /// <summary>
    /// Set after getTheData so that the next showPanel tells the controller to take the new datas;
    /// showPanel then clears it.
    /// </summary>
    private bool needUpdateFlag;

    private List<panelContoler<EquipVO2>> allEquipPanelControler = new List<panelContoler<EquipVO2>>();
    private List<EquipVO2> datas = new List<EquipVO2>();
    private static DiZiEquipControl dzsc = null;
    public static DiZiEquipControl Instance
    {
        get
        {
            return dzsc;
        }

    }
    /// <summary>
    /// Needs Awake to have run first, because UpdateData at once renders through the controller
    /// that Awake built.
    /// </summary>
    public void InitData(DiZiSkillsControl.SkillType st)
    {
        dzsc = this;
        this.st = st;
        UpdateData();

    }
    protected override void  InitData()
    {
	}
    void Awake()
    {
        UIDraggablePanel draggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
        UIGrid grid = draggablePanel.transform.Find("UIGrid").GetComponent<UIGrid>();
        UILabel pages = transform.Find("Pages").GetComponent<UILabel>();
        // Builds the single page controller this panel uses, so showPanel is always called with
        // type 0. setdata fills cards and sort orders page groups.
        allEquipPanelControler.Add(new panelContoler<EquipVO2>(draggablePanel, grid, pages, setdata, sort));
    }

    void Update()
    {

        for (int i = 0; i < allEquipPanelControler.Count; i++)
        {
            if (allEquipPanelControler[i].ListHadInit)
            {
                // Advances a controller only after its list has been built, since before the first
                // showPanel there is nothing to scroll.
                allEquipPanelControler[i].update();
            }
        }
    }



    void showPanel(int type, bool show)
    {
        if (needUpdateFlag == true)
        {
            Debug.LogError("type:EQUIP需要更新");
        }
        // datas goes by ref, and the flag tells the controller whether to reload it or keep its
        // current copy.
        panelContoler<EquipVO2>.show(allEquipPanelControler, type, show, ref datas, this.needUpdateFlag);
        if (needUpdateFlag == true)
        {
            needUpdateFlag = false;
        }
    }
    /// <summary>
    /// Orders group transforms by the number after the first underscore, for example "EquipGroup_3"
    /// gives 3. Names with no underscore count as -1 and sort first; a suffix that is not numeric
    /// makes Convert.ToInt32 throw.
    /// </summary>
    int SortByName(Transform a, Transform b)
    {


        string[] c1 = a.name.Split('_');


        int an = -1;

        if (c1 != null && c1.Length > 1)
        {
            an = Convert.ToInt32(c1[1]);
        }



        string[] c2 = b.name.Split('_');

        int an2 = -1;

        if (c2 != null && c2.Length > 1)
        {
            an2 = Convert.ToInt32(c2[1]);
        }


        return an.CompareTo(an2);
    }
    #region 按钮监听
    /// <summary>
    /// Sorts the list in place and returns the same instance, so the caller's reference and the
    /// returned list match.
    /// </summary>
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(SortByName);
        return tranforms;
    }
    #endregion
    #region 底座 技能--》装别 数据处理
    /// <summary>
    /// Rebuilds datas from the hero's equipment. Items that already carry a name, which the cards
    /// show as "装备于" + name, go into big; the rest go into small. Both groups are sorted the same
    /// way and big is placed first. Only items whose ztype equals the selected slot are kept.
    /// </summary>
    void getTheData()
    {
        SchoolInfoVO info = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        object dws = DiZiAboutControl.Instance.GetCurrentEquip;
        EquipVO2 currentEquip2 = null;
        if (dws != null)
        {
            currentEquip2 = (EquipVO2)dws;
        }
        List<EquipVO2> theall = new List<EquipVO2>();
        List<EquipVO2> big = new List<EquipVO2>();
        List<EquipVO2> small = new List<EquipVO2>();

        foreach (var eq in info.equipList.Values)
        {
            // A null name is not equal to String.Empty, so it goes into big, while setdata treats
            // a null name like an empty one.
            if (eq.name == String.Empty)
            {
                small.Add(eq);
            }
            else
            {
                big.Add(eq);
            }
        }

        //如果有得选择的装备
        small.Sort((equip1, equip2) =>
            {
                EquipData eD1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
                EquipData eD2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

                if (eD2.pinZhi.CompareTo(eD1.pinZhi) == 0)
                {
                    if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                    {
                        return equip2.equipId.CompareTo(equip1.equipId);
                    }
                    else
                    {
                        return equip2.smaQuality.CompareTo(equip1.smaQuality);
                    }
                }
                else
                {
                    return eD2.pinZhi.CompareTo(eD1.pinZhi);
                }
            });

        //如果有得选择的装备
        big.Sort((equip1, equip2) =>
        {
            EquipData eD1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);
            EquipData eD2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);

            if (eD2.pinZhi.CompareTo(eD1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                else
                {
                    return equip2.smaQuality.CompareTo(equip1.smaQuality);
                }
            }
            else
            {
                return eD2.pinZhi.CompareTo(eD1.pinZhi);
            }
        });

        theall.AddRange(big);
        theall.AddRange(small);

        // Clearing here means datas holds only the current slot's items, even when an earlier call
        // filled it.
        datas.Clear();
        for (int i = 0; i < theall.Count; i++)
        {
            EquipData eData = EquipConfigData.getSelf().getEquipData(theall[i].equipId);

            if (DiZiAboutControl.Instance.CurrentLoc == eData.ztype)
            {

                //如果该装备是 装在地藏上面的 那么就不要添加进去
                if (currentEquip2 == null || (currentEquip2 != null && !currentEquip2.name.Equals(theall[i].name)))
                {
                    datas.Add(theall[i]);

                }
            }
        }
    }
    /// <summary>
    /// Fills cards for indexes begain to end-1. Each EquipGroup holds four cards, so index i goes
    /// to group i/4 and slot i%4; for example, i=6 lands in EquipGroup_1, ItemEquip_2. Because i/4
    /// is integer division, the CeilToInt lookup and the name given to a new group use the same
    /// number.
    /// </summary>
    void setdata(ref List<EquipVO2> datas, int begain, int end, ref UIGrid grid, ref LinkedList<Transform> pages, bool IsAddFromTail)
    {
        Debug.LogError("总共的 初始化的个数是" + datas.Count);
        for (int i = begain; i < end; i++)
        {
            Transform child = grid.transform.Find("EquipGroup_" + Mathf.CeilToInt(i / 4));
            if (child == null)
            {
                child = ((GameObject)Instantiate(Resources.Load("UI/DiZi/EquipGroup"))).transform;
                child.parent = grid.transform;
                child.localPosition = Vector3.zero;
                child.localRotation = Quaternion.identity;
                child.localScale = Vector3.one;
                child.name = "EquipGroup_" + (i / 4);
                // New groups go to the end of pages when the controller extends forward and to the
                // front when it extends backward, so pages stays in display order.
                if (IsAddFromTail)
                {
                    pages.AddLast(child);
                }
                else
                {
                    pages.AddFirst(child);
                }
            }

            Transform EquipObj = child.Find("ItemEquip_" + (i % 4));
            EquipObj.gameObject.SetActive(true);
            // Shows the card and hides the empty-slot background behind it.
            child.Find("BgTexture_" + (i % 4)).gameObject.SetActive(false);

            EquipData eData = EquipConfigData.getSelf().getEquipData(datas[i].equipId);

            // Stores the VO on the card so that ShowTips and ChangeDiZiEquip can read it back from
            // the clicked object.
            EquipObj.GetComponent<GUIItem>().GameProperty = datas[i];
            EquipObj.GetComponent<UIButtonMessage>().target = gameObject;

            if (datas[i].name == null || datas[i].name.Equals(string.Empty))
            {
                UITools.SetUILabel(EquipObj.FindChild("LabelEquip"), datas[i].name);
                EquipObj.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = false;
                // When guide step 68 is pending, the forge button of the first unequipped card
                // becomes its target.
                if (GuideManager.isShow == false && GuideManager.NowIndex == 68 && isSet)
                {
                    isSet = false;
                    guid68 = EquipObj.FindChild("forgePanel").gameObject;
                }

            }
            else
            {
                UITools.SetUILabel(EquipObj.FindChild("LabelEquip"), "装备于" + datas[i].name);
                EquipObj.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = true;

            }
            // When guide step 21 is pending, the forge button of the first card of any kind is
            // taken, provided step 68 has not already used isSet.
            if (GuideManager.isShow == false && GuideManager.NowIndex == 21 && isSet)
            {
                isSet = false;
                guid21 = EquipObj.FindChild("forgePanel").gameObject;
            }

            UIButtonMessage buttonMessage = (UIButtonMessage)EquipObj.FindChild("forgePanel").GetComponent<UIButtonMessage>();

            buttonMessage.target = gameObject;
            if (st == DiZiSkillsControl.SkillType.GengHuan)
            {
                UITools.SetUILabel(EquipObj.FindChild("forgePanel/Label"), "更换");
            }
            else
            {
                UITools.SetUILabel(EquipObj.FindChild("forgePanel/Label"), "装备");
            }







            UITools.SetUILabel3(EquipObj.FindChild("LabelName"), eData.name, eData.pinZhi);
            UITools.SetUILabel(EquipObj.FindChild("LabelLevel"), datas[i].lv + "级");
            UITools.SetUISprite2(EquipObj.FindChild("Sprite (20)"), eData.pinZhi);
            UITools.SetUISprite3(EquipObj.FindChild("Sprite (zhuangbei015)"), datas[i].smaQuality);
            UITools.SetUITexture(EquipObj.FindChild("equipCao/Texture"), "Icons/icon/" + eData.icon);



            if (eData.suitID != -1)
            {
                UITools.SetUISprite6(EquipObj.FindChild("equipCao/taozhuang/kuang"), eData.pinZhi);
                EquipObj.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
                EquipObj.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
            }
            else
            {
                UITools.SetUISprite(EquipObj.FindChild("equipCao/Sprite (MPXX0039)"), eData.pinZhi);
                EquipObj.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
                EquipObj.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
            }


            // Reads listBasic[0], so every listed item needs at least one basic attribute. The
            // value is rounded to an integer for display.
            UITools.SetUILabel(EquipObj.FindChild("LabelType"), UITools.GetEquipAttributeInfo(datas[i].listBasic[0].typeAttr).show);
            UITools.SetUILabel(EquipObj.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(datas[i].listBasic[0].valueAttr)).ToString());
            UITools.SetUILabel(EquipObj.FindChild("LabelNumber2"), UITools.GetShenJia(eData.shenJia, datas[i].lv, 1).ToString());
            EquipControl.SetEquipType(EquipObj.FindChild("equipCao/Sprite (zhuangbei009)"), eData.ztype);
            string labelText = datas[i].name;

            if (datas[i].name == null || datas[i].name.Equals(string.Empty))
            {
                EquipObj.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
            }
            else
            {
                labelText = "装备于" + labelText;



            }
            // This second write decides the final LabelEquip text, so it overrides the one set
            // above.
            UITools.SetUILabel(EquipObj.FindChild("LabelEquip"), labelText);



            Debug.LogError("222222222222222222222");


            list.Add(EquipObj);
        }
        Debug.LogError("111111111111111111111111111");
    }
    /// <summary>
    /// 更新数据
    /// 传空表示更新所有
    /// 
    /// </summary>
    /// <param name="v"></param>
    public override void UpdateData(params System.Object[] v)
    {
        Debug.Log("v.Length = " + v.Length);
        // Only a call with no arguments refreshes; a call with any arguments does nothing here.
        // The steps run in order: load data, raise the flag, render, and then show guides whose
        // targets were captured during rendering.
        if (v.Length == 0)
        {
            Loading.Instance.isLoading(true);
            getTheData();
            needUpdateFlag = true;//下次showPanel中datas才会被更新
            showPanel(0, true);
            Loading.Instance.isLoading(false);


            if (guid21 != null && guid21HadShow == false)
            {
                GuideManager.Instance.showGuide(21, guid21, new Vector2(168.0646f, 29.20236f), new Vector3(-357.8267f, -12.5f, 0));
            }

            if (guid68 != null && guid68HadShow == false)
            {
                GuideManager.Instance.showGuide(68, guid68, new Vector2(168.0646f, 29.20236f), new Vector3(-357.8267f, -12.5f, 0));
            }
        }
    }

    private void ShowTips(GameObject gameObj)
    {

        Debug.Log("弹出Tips");
        // Cards with no stored VO open no tip.
        object msg = gameObj.GetComponent<GUIItem>().GameProperty;
        if (msg != null)
        {

            String label = gameObj.transform.FindChild("forgePanel/Label").GetComponent<UILabel>().text;
            // The confirm button in the tip reuses this card's button caption. It passes the
            // card's forgePanel object, which ChangeDiZiEquip later walks up from to reach the
            // card.
            Tips.Instance.addLinistener(label, new System.Object[] { gameObj.transform.FindChild("forgePanel").gameObject }, ChangeDiZiEquip);

            Tips.ShowTips(TipsBigType.ZhuangBie, new System.Object[] { msg });
        }
    }
    private void ChangeDiZiEquip(params System.Object[] v)
    {
        // v[0] is the forgePanel object registered in ShowTips.
        ChangeDiZiEquip((GameObject)v[0]);
    }
    private void ChangeDiZiEquip(GameObject gameObj)
    {
        Loading.Instance.isLoading(true);
        // The parent of forgePanel is the card that holds the GUIItem set in setdata.
        EquipVO2 eqVo = (EquipVO2)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;

        Dictionary<String, System.Object> myDic = new Dictionary<string, System.Object>();

        // The request joins the disciple's unique id and display id with the equipment's unique id
        // and configured id.
        myDic.Add("diziOnlyId", DiZiAboutControl.Instance.CurrentDiZiInfo.id);
        myDic.Add("diziId", DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
        myDic.Add("equipOnlyId", eqVo.onlyId);
        myDic.Add("equipId", eqVo.equipId);

        game.facade.net.NetFacade.GetInstance().SendNotification("ZHUANGBEI_EQUIP", myDic);
        // Back is called right after the send and does not wait for a reply.
        Back();


    }


    //关闭
    protected override void Close()
    {
        // Closes both this list and the disciple detail panel, then returns to the main UI. Back,
        // by contrast, keeps the detail panel.
        NGUITools.Destroy(this.gameObject);
        NGUITools.Destroy(DiZiAboutControl.Instance.gameObject);

        GUIManage.Instance.showMainUI();
    }
    private void Back()
    {
        StartCoroutine(delayBack(0.2f));
    }
    /// <summary>
    /// After the wait, this panel is destroyed and the detail panel is shown again.
    /// </summary>
    IEnumerator delayBack(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
        NGUITools.Destroy(this.gameObject);
        DiZiAboutControl.Instance.IsShow(true);
    }
    #endregion



}
