/*
 * Drives a panel where one disciple, the inheritor, absorbs another disciple's experience with the
 * help of one of three items. InitAndData must run first. It caches the school's disciple and
 * goods dictionaries, draws the inheritor, wires the three item entries and builds one list entry
 * for each eligible donor. Clicking a donor calls SelectButton, which previews the inheritor's
 * resulting level for each item, and clicking an item checkbox calls SelectDanYao. ChuanGong
 * checks both choices and sends the request, and UpdateData then shows the new stats and removes
 * the used donor from the list. These calls share state through currentID, CurrentDanyaoID and the
 * inheritor's cached quality and exp.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.ChuanGong;

public class DiZiChuanGongCtroler : GUIControl
{
    public GameObject JiChengZhe;
    public GameObject SanGongZhe;
    public GameObject SanGongZheList;
    public GameObject DaoJuList;
    public GameObject DaoJuListBG;
    public GameObject Notice1, Notice2;

    /// <summary>
    /// Keyed by disciple config id, the same key used for DiZiCofigData.dataDic lookups; filled
    /// from the school data in InitAndData.
    /// </summary>
    private Dictionary<int, HeroPlayerInfoVO> DiZiList;
    /// <summary>
    /// Config ids of the disciples that may act as donors, in dictionary enumeration order; entry i
    /// of the donor grid is built from element i.
    /// </summary>
    private List<int> SanGongZheS = new List<int>();
    /// <summary>
    /// Maps each donor id to its list entry, so the selection highlight can be moved and the entry
    /// destroyed after a transfer.
    /// </summary>
    private Dictionary<int, GameObject> IDToGameObject = new Dictionary<int, GameObject>();
    /// <summary>
    /// Selected donor id; -1 means no donor is picked, which ChuanGong rejects with a message.
    /// </summary>
    private int currentID = -1;
    private int currentJiChengZheID = -1;
    /// <summary>
    /// Selected item id, or -1 when every item checkbox is cleared.
    /// </summary>
    private int CurrentDanyaoID = -1;
    private Dictionary<int, GoodsVO> GoodsList;
    /// <summary>
    /// Item ids in the same order as the DanyaoItem_0, _1 and _2 entries, so index i in
    /// SelectButton addresses DanyaoItem_i.
    /// </summary>
    private List<int> goodsid = new List<int>();
    private Transform ugrid;
    /// <summary>
    /// Inheritor quality and exp are captured once in InitAndData, and the preview in SelectButton
    /// starts from these values.
    /// </summary>
    private int currentJiChengZheQuality;
    private int currentJiChengZheExp;
    private GameObject currentSanGongObj;
    private enum NoticeType
    {
        None,
        NoSanGongZhe,
        NoDaoJu
    }
    private NoticeType noticeType;

    /// <summary>
    /// Set by Awake, so it refers to the most recently awakened controller.
    /// </summary>
    private static DiZiChuanGongCtroler instance;
    public static DiZiChuanGongCtroler Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void InitAndData(game.util.Dictionary data)
    {
        SchoolInfoVO schoolInfoVO = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        DiZiList = schoolInfoVO.diZiList;

        // The caller passes the inheritor's config id under "showID". It must exist both in the
        // config table and in DiZiList, or the dictionary lookups throw KeyNotFoundException.
        currentJiChengZheID = (int)data["showID"];
        DiZiData diziData = DiZiCofigData.getSelf().dataDic[currentJiChengZheID];
        JiChengZhe.transform.Find("Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
        JiChengZhe.transform.Find("LabelLevel").GetComponent<UILabel>().text = DiZiList[currentJiChengZheID].lv.ToString();
        JiChengZhe.transform.Find("Sprite (7)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(diziData.quality);
        SetUISprite(JiChengZhe.transform.Find("Sprite (MPXX0039)"), diziData.quality);
        // Qualities above 4 get the extra marker. Quality 5 and 6 each choose its sprite, and any
        // higher quality keeps the sprite the prefab already has.
        if (diziData.quality > 4)
        {
            JiChengZhe.transform.Find("biaozhi").gameObject.SetActive(true);

            if (diziData.quality == 5)
            {
                JiChengZhe.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (diziData.quality == 6)
            {
                JiChengZhe.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }


        }
        else
        {
            JiChengZhe.transform.Find("biaozhi").gameObject.SetActive(false);
        }
        UITools.SetUILabel3(JiChengZhe.transform.Find("LabelName"), diziData.name,diziData.quality);

        UIButtonMessage btn = transform.Find("ButtonChuangong").GetComponent<UIButtonMessage>();
        btn.target = gameObject;
        btn.functionName = "ChuanGong";

        DaoJuListBG.SetActive(false);
        DaoJuList.SetActive(false);
        // The three ids are added in the order matching DanyaoItem_0, _1 and _2, whose GUIItem
        // GameProperty is set to the same ids below.
        goodsid.Add(11000015);
        goodsid.Add(11000014);
        goodsid.Add(11000013);
        GoodsList = schoolInfoVO.goodsList;
        ugrid = DaoJuList.transform.Find("UIGrid");
        currentJiChengZheQuality = diziData.quality;
        currentJiChengZheExp = (int)DiZiList[currentJiChengZheID].exp;

        // The buttons sit on each item's Checkbox child, so SelectDanYao receives the checkbox and
        // reads the item id from its parent.
        UIButtonMessage btn1 = ugrid.Find("DanyaoItem_0/Checkbox").GetComponent<UIButtonMessage>();
        btn1.target = gameObject;
        btn1.functionName = "SelectDanYao";
        ugrid.Find("DanyaoItem_0").GetComponent<GUIItem>().GameProperty = 11000015;

        UIButtonMessage btn2 = ugrid.Find("DanyaoItem_1/Checkbox").GetComponent<UIButtonMessage>();
        btn2.target = gameObject;
        btn2.functionName = "SelectDanYao";
        ugrid.Find("DanyaoItem_1").GetComponent<GUIItem>().GameProperty = 11000014;

        UIButtonMessage btn3 = ugrid.Find("DanyaoItem_2/Checkbox").GetComponent<UIButtonMessage>();
        btn3.target = gameObject;
        btn3.functionName = "SelectDanYao";
        ugrid.Find("DanyaoItem_2").GetComponent<GUIItem>().GameProperty = 11000013;

        // Labels 1 to 5 of the result panel get the inheritor's stats before the transfer.
        // UpdateData later fills Labels 6 to 11 with the values afterward, for comparison.
        Transform chuangongResult = gameObject.transform.Find("ChuangongResult");
        SchoolInfoVO schoolInfoVO1 = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        HeroPlayerInfoVO HeroPlayerInfoVo1 = schoolInfoVO1.diZiList[currentJiChengZheID];
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label1"), HeroPlayerInfoVo1.qiXue.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label2"), HeroPlayerInfoVo1.wuLi.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label3"), HeroPlayerInfoVo1.neiLi.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label4"), HeroPlayerInfoVo1.shenFa.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label5"), HeroPlayerInfoVo1.fangYu.ToString());

        // A donor must have loc of zero or below but not -2, a level above 1, and must not be the
        // inheritor itself.
        foreach (KeyValuePair<int, HeroPlayerInfoVO> kv in DiZiList)
        {
            if (kv.Value.loc <= 0 && kv.Value.loc != -2 && kv.Value.lv > 1 && kv.Key != currentJiChengZheID)
            {
                SanGongZheS.Add(kv.Key);
            }
        }
        // With no donor, the notices replace the list and the method returns before any donor
        // entry is built.
        if (SanGongZheS.Count <= 0)
        {
            SanGongZheList.SetActive(false);
            Notice1.SetActive(true);
            Notice2.SetActive(true);
            noticeType = NoticeType.NoSanGongZhe;
            return;
        }
        else
        {
            Notice1.SetActive(false);
            Notice2.SetActive(false);

            GameObject grid = SanGongZheList.transform.Find("UIGrid").gameObject;
            int num = SanGongZheS.Count;
            for (int i = 0; i < num; ++i)
            {
                // Each entry is instantiated from the SangongItem prefab under the grid, and
                // repositionNow asks the UIGrid to lay out its children again.
                Transform trans = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/SangongItem"))).transform;
                trans.parent = grid.transform;
                trans.localPosition = new Vector3(0, 0, -10);
                trans.localRotation = Quaternion.identity;
                trans.localScale = Vector3.one;
                grid.GetComponent<UIGrid>().repositionNow = true;

                DiZiData diziData1 = DiZiCofigData.getSelf().dataDic[SanGongZheS[i]];
                trans.Find("TouXiang/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diziData1.showId + "/" + diziData1.showId + "_touxiang");
                trans.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(diziData1.quality);
                trans.Find("Label3").GetComponent<UILabel>().text = DiZiList[SanGongZheS[i]].lv.ToString();
                // The selection highlight starts hidden; SelectButton turns it on for the chosen
                // entry only.
                trans.Find("Sprite (7)").gameObject.SetActive(false);

                SetUISprite(trans.Find("TouXiang/Sprite (MPXX0039)"), diziData1.quality);
                if (diziData1.quality > 4)
                {
                    trans.Find("TouXiang/biaozhi").gameObject.SetActive(true);

                    if (diziData1.quality == 5)
                    {
                        trans.Find("TouXiang/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (diziData1.quality == 6)
                    {
                        trans.Find("TouXiang/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }


                }
                else
                {
                    trans.Find("TouXiang/biaozhi").gameObject.SetActive(false);
                }
                UITools.SetUILabel3(trans.Find("Label1"), diziData1.name,diziData1.quality);
                // GameProperty carries the donor id back to SelectButton when the entry is
                // clicked.
                trans.GetComponent<GUIItem>().GameProperty = SanGongZheS[i];
                trans.GetComponent<UIButtonMessage>().target = gameObject;
                trans.GetComponent<UIButtonMessage>().functionName = "SelectButton";
                IDToGameObject.Add(SanGongZheS[i], trans.gameObject);
            }
        }
    }

    /// <summary>
    /// Works like a radio group that can also be cleared. Clicking a checked item clears it and
    /// sets CurrentDanyaoID to -1. Clicking an unchecked item checks it, stores its id and unchecks
    /// every sibling under ugrid.
    /// </summary>
    private void SelectDanYao(GameObject obj)
    {
        if (obj.transform.Find("Checkmark").gameObject.activeSelf)
        {
            obj.transform.Find("Checkmark").gameObject.SetActive(false);
            CurrentDanyaoID = -1;
        }
        else
        {
            obj.transform.Find("Checkmark").gameObject.SetActive(true);
            CurrentDanyaoID = (int)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
            for (int i = 0; i < ugrid.childCount; ++i)
            {
                if (ugrid.GetChild(i) != obj.transform.parent)
                {
                    ugrid.GetChild(i).Find("Checkbox/Checkmark").gameObject.SetActive(false);
                }
            }
        }
    }

    protected override void InitData()
    {

    }

    /// <summary>
    /// Called when a donor entry is clicked. It reveals the item list, hides the result panel,
    /// highlights the chosen entry, fills the donor slot and recomputes the preview for each item.
    /// </summary>
    private void SelectButton(GameObject gameobj)
    {
        DaoJuListBG.SetActive(true);
        DaoJuList.SetActive(true);
        Transform chuangongResult = gameObject.transform.Find("ChuangongResult");
        chuangongResult.gameObject.SetActive(false);

        currentID = (int)gameobj.GetComponent<GUIItem>().GameProperty;
        currentSanGongObj = gameobj;

        foreach (KeyValuePair<int, GameObject> kvp in IDToGameObject)
        {
            // Only the entry whose key equals currentID keeps its highlight on.
            IDToGameObject[kvp.Key].transform.Find("Sprite (7)").gameObject.SetActive((kvp.Key == currentID));
        }

        SanGongZhe.transform.Find("LabelTip").gameObject.SetActive(true);
        Transform t = SanGongZhe.transform.Find("LabelLevel");
        DiZiData data = DiZiCofigData.getSelf().dataDic[currentID];
        t.GetComponent<UILabel>().text = DiZiList[currentID].lv.ToString();
        t.gameObject.SetActive(true);
        t = SanGongZhe.transform.Find("LabelName");
        UITools.SetUILabel3(t, data.name,data.quality);
        t.gameObject.SetActive(true);

        SetUISprite(SanGongZhe.transform.Find("Sprite (MPXX0039)"), data.quality);
        if (data.quality > 4)
        {
            SanGongZhe.transform.Find("biaozhi").gameObject.SetActive(true);

            if (data.quality == 5)
            {
                SanGongZhe.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (data.quality == 6)
            {
                SanGongZhe.transform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }


        }
        else
        {
            SanGongZhe.transform.Find("biaozhi").gameObject.SetActive(false);
        }

        t = SanGongZhe.transform.Find("Sprite (7)");
        t.GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.quality);
        t.gameObject.SetActive(true);

        t = SanGongZhe.transform.Find("Texture");

        t.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + data.showId + "/" + data.showId + "_touxiang");
        t.gameObject.SetActive(true);

        for (int i = 0; i < goodsid.Count; ++i)
        {
            GoodsData goodsData = GoodsConfigData.getSelf().getGoodsData(goodsid[i]);
            float r;
            // Item 11000015 passes on only 80 percent of the donor's experience, and the other two
            // items pass on all of it.
            if (goodsid[i] == 11000015)
            {
                r = 0.8f;
            }
            else
            {
                r = 1;
            }

            UITools.SetUILabel(ugrid.Find("DanyaoItem_" + i).Find("info/Label1"), goodsData.name);
            UITools.SetUILabel(ugrid.Find("DanyaoItem_" + i).Find("info/Label5"), DiZiList[currentJiChengZheID].lv.ToString());
            int num = 0;
            // If the goods dictionary holds the id more than once, the last match wins; if there
            // is no match, the count is 0.
            foreach (KeyValuePair<int, GoodsVO> kvp in GoodsList)
            {
                if (kvp.Value.id == goodsid[i])
                {
                    num = kvp.Value.num;
                }
            }
            UITools.SetUILabel(ugrid.Find("DanyaoItem_" + i).Find("info/Label7"), num.ToString());

            // The donor's total experience is the sum of the level-up costs for levels 1 to lv-1
            // at the donor's quality, plus its current exp. For example, a level 3 donor with
            // costs 100 and 150 and exp 40 gives 290, which is shown in Label8.
            int exp = 0;
            for (int j = 1; j < DiZiList[currentID].lv; ++j)
            {
                exp += DiZiShengJiConfigData.getSelf().dataDic[j].data[data.quality];
            }
            UITools.SetUILabel(ugrid.Find("DanyaoItem_" + i).Find("info/Label8"), (exp + DiZiList[currentID].exp).ToString());

            // Simulates levelling. The scaled donor experience is added to the inheritor's exp,
            // and while it covers the cost of the current level, the level rises and the cost is
            // subtracted. For example, level 10 with exp 50 plus a donor total of 300 at factor
            // 0.8 gives 290. That covers a cost of 200, leaving level 11 with 90, which is below a
            // cost of 250, so Label9 shows 11.
            int jiChengZheLv = DiZiList[currentJiChengZheID].lv;
            long jichengZheExp = currentJiChengZheExp + (long)((exp + DiZiList[currentID].exp)*r);
            for (int j = jiChengZheLv; j < 160; ++j)
            {
                // The table row is read at the simulated level jiChengZheLv rather than at j. Both
                // advance together while levelling continues, and reaching level 160 or a cost of
                // zero or less ends the loop.
                long y = DiZiShengJiConfigData.getSelf().dataDic[jiChengZheLv].data[currentJiChengZheQuality];
                if (jichengZheExp >= y)
                {
                    jiChengZheLv++;
                    if (jiChengZheLv >= 160 || y <= 0)
                    {
                        jichengZheExp = y;
                        break;
                    }
                    jichengZheExp -= y;
                }
                else
                {
                    break;
                }
            }
            UITools.SetUILabel(ugrid.Find("DanyaoItem_" + i).Find("info/Label9"), jiChengZheLv.ToString());
            UITools.SetUISprite(ugrid.Find("DanyaoItem_" + i).Find("equipCao/Sprite (MPXX0039)"), goodsData.quality);
            UITools.SetUITexture(ugrid.Find("DanyaoItem_" + i).Find("equipCao/Texture"), "Icons/icon/" + goodsData.icon2);
        }
    }

    /// <summary>
    /// Called with the transfer result. It shows the inheritor's post-transfer stats, read fresh
    /// from the proxy, then clears the donor slot and removes the used donor entry.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        DaoJuList.SetActive(false);

        Transform chuangongResult = gameObject.transform.Find("ChuangongResult");
        chuangongResult.gameObject.SetActive(true);
        SchoolInfoVO schoolInfoVO1 = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        HeroPlayerInfoVO HeroPlayerInfoVo1 = schoolInfoVO1.diZiList[currentJiChengZheID];
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label6"), HeroPlayerInfoVo1.qiXue.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label7"), HeroPlayerInfoVo1.wuLi.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label8"), HeroPlayerInfoVo1.neiLi.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label9"), HeroPlayerInfoVo1.shenFa.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label10"), HeroPlayerInfoVo1.fangYu.ToString());
        UITools.SetUILabel(chuangongResult.transform.FindChild("Info/Label11"), HeroPlayerInfoVo1.lv.ToString());
        // The bar shows exp as a fraction of needExp for the inheritor's new level.
        chuangongResult.transform.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = (float)HeroPlayerInfoVo1.exp / (float)HeroPlayerInfoVo1.needExp;

        // The inheritor's level label is refreshed here because InitAndData set it only once.
        JiChengZhe.transform.Find("LabelLevel").GetComponent<UILabel>().text = HeroPlayerInfoVo1.lv.ToString();

        SanGongZhe.transform.Find("LabelLevel").gameObject.SetActive(false);
        SanGongZhe.transform.Find("LabelName").gameObject.SetActive(false);
        SanGongZhe.transform.Find("LabelTip").gameObject.SetActive(false);
        SanGongZhe.transform.Find("Sprite (7)").gameObject.SetActive(false);
        SanGongZhe.transform.Find("Texture").gameObject.SetActive(false);

        // DestroyImmediate removes the entry at once, so the reposition below lays out only the
        // remaining entries.
        DestroyImmediate(currentSanGongObj);
        GameObject grid = SanGongZheList.transform.Find("UIGrid").gameObject;
        grid.GetComponent<UIGrid>().repositionNow = true;
        IDToGameObject.Remove(currentID);
    }

    /// <summary>
    /// Closes this panel and brings back the main UI.
    /// </summary>
    public void ShutDown()
    {
        Close();
        GUIManage.Instance.showMainUI();
    }

    /// <summary>
    /// Goes back to the disciple list by requesting the "diziListUI" screen from GUIManage.
    /// </summary>
    public void Return()
    {
        GUIManage.Instance.RequestFirstUI("diziListUI");
    }

    /// <summary>
    /// Button handler for ButtonChuangong. It checks, in order, that a donor is chosen, an item is
    /// chosen, at least one of that item is owned and the inheritor is below maxDiZiLv. Each failed
    /// check shows its message and stops before anything is sent.
    /// </summary>
    public void ChuanGong(GameObject obj)
    {
        if (currentID == -1)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiXunZeSaiGongDiZi));
            return;
        }

        if (CurrentDanyaoID == -1)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiXunZeDanYao));
            return;
        }

        // The item count is read from the GoodsList cached in InitAndData, not from a fresh proxy
        // read.
        int num = 0;
        foreach (KeyValuePair<int, GoodsVO> kvp in GoodsList)
        {
            if (kvp.Value.id == CurrentDanyaoID)
            {
                num = kvp.Value.num;
            }
        }

        if (num == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.DanYaoShuLiang0));
            return;
        }

        ChuanGongVO chuanGongVo = new ChuanGongVO();
        SchoolInfoVO schoolInfoVO1 = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        if(schoolInfoVO1.maxDiZiLv <= schoolInfoVO1.diZiList[currentJiChengZheID].lv)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.DiZiDengJiMax));
            return;
        }
        // The loading indicator is turned on just before the request is built; nothing in this
        // method turns it off.
        Loading.Instance.isLoading(true);
        // The request carries both the per-disciple unique id, taken from HeroPlayerInfoVO.id, and
        // the config id for the inheritor and the donor.
        foreach (KeyValuePair<int, HeroPlayerInfoVO> kv in schoolInfoVO1.diZiList)
        {
            if (kv.Key == currentJiChengZheID)
            {
                chuanGongVo.diZiOnlyIdTo = kv.Value.id;
                break;
            }
        }
        foreach (KeyValuePair<int, HeroPlayerInfoVO> kv in schoolInfoVO1.diZiList)
        {
            if (kv.Key == currentID)
            {
                chuanGongVo.diZiOnlyIdFrom = kv.Value.id;
                break;
            }
        }
        chuanGongVo.diziToId = currentJiChengZheID;
        chuanGongVo.diziFromId = currentID;
        chuanGongVo.itemId = CurrentDanyaoID;
        // The request goes out as the "DIZI_CHUANGONG" notification on the network facade, and the
        // reply is expected to arrive through UpdateData.
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("DIZI_CHUANGONG", chuanGongVo);
    }

    /// <summary>
    /// Maps quality 0 to 4 to a frame sprite name, with 0 and 1 sharing one name; any other quality
    /// leaves the name empty. Callers also pass 5 and 6, and for those the biaozhi marker is shown
    /// as well.
    /// </summary>
    void SetUISprite(Transform trans, int quality)
    {
        string spriteName = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                spriteName = "17";
                break;
            case 2:
                spriteName = "19";
                break;
            case 3:
                spriteName = "18";
                break;
            case 4:
                spriteName = "16";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }
}
