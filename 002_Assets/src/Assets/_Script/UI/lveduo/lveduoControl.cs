/*
 * Shows a panel of SuiPianItem entries from a LveDuoInfoVO in three tabs (equip, ZhenFa, skill).
 * It copies each of the VO's three dictionaries into a list sorted by descending quality and
 * builds one slot per entry under uiGrid for the active tab. Selecting a slot, either
 * automatically or through ClickItem, runs ShowSuiPianInfo, which sets up the LeftItem slots and
 * the RightItem, and wires the LeftItem buttons and the ButtonPinHe button. InitAndData must run
 * first, because it captures lveduoCP and the scroll panel's baseline position and clip, which
 * later scrolling depends on. A one-second updateTime loop counts down the selected entry's
 * removeTime, and network replies rebuild the panel through UpdateItem.
 */
using UnityEngine;
using System;
using System.Collections;
using com.game.common.game.model.vo.lveduo;
using System.Collections.Generic;
using game.util;
using game.facade;
using PureMVC.Patterns;

public class lveduoControl:GUIControl 
{

    /// <summary>
    /// Set only in InitAndData, so Instance returns null until a panel has initialised, and
    /// afterwards it refers to the most recently initialised panel.
    /// </summary>
    private static lveduoControl lvduo = null;

    /// <summary>
    /// Replaced by UpdateData and UpdateItem. ShowSuiPianInfo and updateTime index its dictionaries
    /// by SuiPianId, so a selected slot's id must exist in the dictionary for its type.
    /// </summary>
    private LveDuoInfoVO lveduoVO;

    /// <summary>
    /// Its parent must carry a UIPanel. Each child slot is named after its SuiPianId, and
    /// ReSetCanpian uses that name to restore the selection.
    /// </summary>
    public Transform uiGrid;
    /// <summary>
    /// The slot currently showing its "Sprite (select)" child. It is cleared on every grid rebuild
    /// until SetItem or ClickItem picks a slot again.
    /// </summary>
    private GameObject SelectedObj;
    /// <summary>
    /// A child of "Tab" whose name parses as 1, 2 or 3. UpdateItem converts that name back into the
    /// category number.
    /// </summary>
    private GameObject SelectedTab;
    /// <summary>
    /// Each list keeps the same order as the slots built from it, so an index into the list is also
    /// the slot's column in uiGrid, which the lveduoIndex scroll depends on.
    /// </summary>
    private List<SuiPianItem> equipItem = new List<SuiPianItem>();
    private List<SuiPianItem> ZhenFaItem = new List<SuiPianItem>();
    private List<SuiPianItem> SkillItem = new List<SuiPianItem>();

    /// <summary>
    /// The entry whose countdown updateTime runs. ShowSuiPianInfo sets it only for entries whose
    /// removeTime is not -1, and updateTime clears it when the countdown expires.
    /// </summary>
    private SuiPianItem SelectItem;
    /// <summary>
    /// localPostion and clip are captured once in InitAndData. Reposition restores them, and the
    /// delayed scroll code offsets them by lveduoIndex * cellWidth.
    /// </summary>
    private Vector3 localPostion;
    private Vector4 clip;

    /// <summary>
    /// Zero means the panel opens normally on the first non-empty tab. Any other value makes
    /// ShowCurrentCanPian jump to the tab and slot with that id.
    /// </summary>
    private int lveduoCP;//合成碎片回传ID
    /// <summary>
    /// Values above 5 trigger a scroll so that the slot at this index is brought into view.
    /// </summary>
    private int lveduoIndex = 0;//合成碎片ID列表下标
    GameObject lveduoObj;//合成碎片ID选中对应的GameObject



    public static lveduoControl Instance
    {
        get
        {
            return lvduo;
        }
    }
    /// <summary>
    /// Intentionally empty here; the real setup happens in InitAndData, which receives the data
    /// dictionary.
    /// </summary>
    protected override void InitData()
    {
    }

    /// <summary>
    /// LeftItem child names that are active for the current selection. Position i in this list
    /// shows SuiPianNumber[i].
    /// </summary>
    private List<int> Canpianid = new List<int>();


    /// <summary>
    /// Reads the jump id and resets it at its source to zero, so the jump happens only once, and
    /// runs the pending callback only when a jump id exists. It records the baseline before
    /// UpdateData, because UpdateData may schedule a scroll that offsets from that baseline.
    /// </summary>
    protected void InitAndData(Dictionary d)
    {
        lveduoCP = GetGoodsShowInfoControl.Instance.CanpianId;
        GetGoodsShowInfoControl.Instance.CanpianId = 0;
        if (GetGoodsShowInfoControl.Instance.callback != null && lveduoCP != 0)
        {
            GetGoodsShowInfoControl.Instance.callback();
            GetGoodsShowInfoControl.Instance.callback = null;
        }
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }

        // The baseline has to be taken before any scroll offset is applied; otherwise Reposition
        // would restore an already-scrolled position.
        UIPanel up = uiGrid.parent.GetComponent<UIPanel>();
        localPostion = uiGrid.parent.localPosition;
        clip = up.clipRange;

        lvduo = this;
        UpdateData(d["data"]);

        // DontRequireReceiver means no error is raised when no component on this object defines
        // InitUI.
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
    }


    /// <summary>
    /// v[0] must be a LveDuoInfoVO, or the cast throws. Entries are appended to the three lists
    /// before sorting.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        // Starts updateTime immediately and then repeats it every second; it does nothing until
        // SelectItem is set.
        InvokeRepeating("updateTime", 0, 1);
        lveduoVO = (LveDuoInfoVO)(v[0]);

        foreach (KeyValuePair<int, SuiPianItem> data in lveduoVO.equipItem)
        {
            equipItem.Add(data.Value);
        }
        // The comparer compares data2 against data1, so higher pinZhi comes first: pinZhi values
        // 3, 5, 4 sort to 5, 4, 3. List.Sort is not stable, so entries with equal quality may
        // appear in any order.
        equipItem.Sort((equip1,equip2)=>{
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.SuiPianId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.SuiPianId);
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        foreach (KeyValuePair<int, SuiPianItem> data in lveduoVO.ZhenFaItem)
        {
            ZhenFaItem.Add(data.Value);
        }
        ZhenFaItem.Sort((ZhenFa1, ZhenFa2) =>
        {
            ZhenFaData data1 = ZhenFaConfigData.getSelf().dataDic[ZhenFa1.SuiPianId];
            ZhenFaData data2 = ZhenFaConfigData.getSelf().dataDic[ZhenFa2.SuiPianId];
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        foreach (KeyValuePair<int, SuiPianItem> data in lveduoVO.SkillItem)
        {
            SkillItem.Add(data.Value);
        }
        SkillItem.Sort((Skill1, Skill2) =>
        {
            JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(Skill1.SuiPianId);
            JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(Skill2.SuiPianId);
            return data2.pingZhi.CompareTo(data1.pingZhi);
        });

        // With no jump target, the first tab with a nonzero count is opened, checked in the order
        // equip, then ZhenFa, then skill. The skill tab is used as the fallback whatever
        // SkillNumber is.
        if (lveduoCP == 0)
        {
            if (lveduoVO.equipNumber != 0)
            {
                for (int i = 0; i < equipItem.Count; i++)
                {
                    // isHave is false at this point, so SetItem auto-selects the first slot it
                    // builds.
                    SetItem(equipItem[i]);
                }
                uiGrid.GetComponent<UIGrid>().Reposition();
                transform.FindChild("Tab/1/Sprite (3)").gameObject.SetActive(true);
                SelectedTab = transform.FindChild("Tab/1").gameObject;
            }
            else if (lveduoVO.ZhenFaNumber != 0)
            {
                for (int i = 0; i < ZhenFaItem.Count; i++)
                {
                    SetItem(ZhenFaItem[i]);
                }
                uiGrid.GetComponent<UIGrid>().Reposition();
                transform.FindChild("Tab/2/Sprite (3)").gameObject.SetActive(true);
                SelectedTab = transform.FindChild("Tab/2").gameObject;
            }
            else
            {
                for (int i = 0; i < SkillItem.Count; i++)
                {
                    SetItem(SkillItem[i]);
                }
                uiGrid.GetComponent<UIGrid>().Reposition();
                transform.FindChild("Tab/3/Sprite (3)").gameObject.SetActive(true);
                SelectedTab = transform.FindChild("Tab/3").gameObject;
            }
        }
        else 
        {
            // Opening on a jump target goes through Tab, which builds the grid, instead of the
            // default branch above.
            ShowCurrentCanPian();
        }
    }


    /// <summary>
    /// 显示合成页
    /// </summary>
    void ShowCurrentCanPian()
    {
        
        // The tab is chosen by the number of decimal digits in the id. For example, 123456 has 6
        // digits and opens tab 3, 4 digits opens tab 2 and 7 digits opens tab 1; any other length
        // switches no tab.
        switch (lveduoCP.ToString().Length)
        {
            case 4:
                Tab(transform.Find("Tab/2").gameObject);
                break;
            case 6:
                Tab(transform.Find("Tab/3").gameObject);
                break;
            case 7:
                Tab(transform.Find("Tab/1").gameObject);
                break;
        }
        // This 0.01 s delay is longer than the 0.005 s wait in Reposition, which resets the panel
        // to its baseline. If the reset ran after this offset, it would undo the offset.
        DelayManager.instance.delayToFunction(0.01f , () => {
            // Example: with lveduoIndex 8 and cellWidth 100, the panel moves 800 to the left and
            // the clip centre moves 800 to the right. The visible window stays in place on screen
            // while the content under it begins at slot 8. Indexes 0 to 5 leave the panel
            // unscrolled.
            if (lveduoIndex > 5)
            {
                UIGrid grid = uiGrid.GetComponent<UIGrid>();
                UIPanel up = uiGrid.parent.GetComponent<UIPanel>();
                uiGrid.parent.localPosition = new Vector3(localPostion.x - lveduoIndex * grid.cellWidth, localPostion.y, localPostion.z);
                up.clipRange = new Vector4(clip.x + lveduoIndex * grid.cellWidth, clip.y, clip.z, clip.w);
            }
            if (lveduoObj != null)
            {
                // Selects the jump target slot that SetItem recorded, replacing the first slot
                // that was auto-selected during the build.
                ClickItem(lveduoObj);
            }
            Checkguid();
        });
    }

    /// <summary>
    /// 跳转碎片合成引导
    /// </summary>
    public void Checkguid()
    {
        Transform parent = transform.Find("LeftItem");
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform item = parent.GetChild(i);
            if (item.gameObject.activeSelf && !item.Find("Sprite (MPXX0039)").gameObject.activeSelf)
            {
                if (!GuideManager.isShow && GuideManager.NowIndex == 45)
                {
                    GuideManager.Instance.showGuide(45, item.gameObject, new Vector2( 168.0646f, 29.20236f), Vector3.zero);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 刷新ui
    /// </summary>
    public void UpdateItem(Dictionary data)
    {
        lveduoVO = (LveDuoInfoVO)data["data"];
        for (int i = 0; i < 6; i++)
        {
            Transform Item = gameObject.transform.Find("LeftItem/" + (i + 1));
            // The slot label is the canpian text, a line break, then the zhi text followed by
            // UITools.GetBigInt of the slot number 1 to 6.
            string currentCanpian = FountController.instance.getInfo(FountController.instance.canpian) + "\n" + FountController.instance.getInfo(FountController.instance.zhi)  + UITools.GetBigInt(i+1);
            UITools.SetUILabel(Item.FindChild("Label"), currentCanpian);
            Item.FindChild("Sprite (MPXX0039)").gameObject.SetActive(false);
            Item.FindChild("Texture").gameObject.SetActive(false);
            Item.FindChild("Tips").gameObject.SetActive(false);
            // Clearing functionName disables the slot's click until ShowSuiPianInfo wires it
            // again.
            Item.GetComponent<UIButtonMessage>().functionName = string.Empty;
        }
        transform.FindChild("ButtonPinHe/hui").gameObject.SetActive(true);
        transform.FindChild("ButtonPinHe/liang").gameObject.SetActive(false);
        UIButtonMessage UIbutton = transform.FindChild("ButtonPinHe").GetComponent<UIButtonMessage>();
        UIbutton.functionName = string.Empty;
        UITools.SetUILabel(gameObject.transform.FindChild("enableCreateNumber"), "0");
        transform.FindChild("LabelName").GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("RightItem/Sprite (MPXX0039)").gameObject.SetActive(false);
        transform.FindChild("RightItem/Texture").gameObject.SetActive(false);

        equipItem.Clear();
        ZhenFaItem.Clear();
        SkillItem.Clear();
        foreach (KeyValuePair<int, SuiPianItem> item in lveduoVO.equipItem)
        {
            equipItem.Add(item.Value);
        }
        equipItem.Sort((equip1, equip2) =>
        {
            EquipData data1 = EquipConfigData.getSelf().getEquipData(equip1.SuiPianId);
            EquipData data2 = EquipConfigData.getSelf().getEquipData(equip2.SuiPianId);
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        foreach (KeyValuePair<int, SuiPianItem> item in lveduoVO.ZhenFaItem)
        {
            ZhenFaItem.Add(item.Value);
        }
        ZhenFaItem.Sort((ZhenFa1, ZhenFa2) =>
        {
            ZhenFaData data1 = ZhenFaConfigData.getSelf().dataDic[ZhenFa1.SuiPianId];
            ZhenFaData data2 = ZhenFaConfigData.getSelf().dataDic[ZhenFa2.SuiPianId];
            return data2.pinZhi.CompareTo(data1.pinZhi);
        });

        foreach (KeyValuePair<int, SuiPianItem> item in lveduoVO.SkillItem)
        {
            SkillItem.Add(item.Value);
        }
        SkillItem.Sort((Skill1, Skill2) =>
        {
            JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(Skill1.SuiPianId);
            JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(Skill2.SuiPianId);
            return data2.pingZhi.CompareTo(data1.pingZhi);
        });

        // If no tab has been selected yet, the grid is not rebuilt and only the cleared state
        // remains.
        if (SelectedTab != null)
        {
            if (Convert.ToInt32(SelectedTab.name) == 1)
            {
                ReSetCanpian(1);
            }
            else if (Convert.ToInt32(SelectedTab.name) == 2)
            {
                ReSetCanpian(2);
            }
            else if (Convert.ToInt32(SelectedTab.name) == 3)
            {
                ReSetCanpian(3);
            }
        }
        // Same delayed scroll as in ShowCurrentCanPian. Here lveduoIndex is the position that
        // ReSetCanpian found for the previously selected slot, or 0.
        DelayManager.instance.delayToFunction(0.01f , () =>
        {
            if (lveduoIndex > 5)
            {
                UIGrid grid = uiGrid.GetComponent<UIGrid>();
                UIPanel up = uiGrid.parent.GetComponent<UIPanel>();
                uiGrid.parent.localPosition = new Vector3(localPostion.x - lveduoIndex * grid.cellWidth, localPostion.y, localPostion.z);
                up.clipRange = new Vector4(clip.x + lveduoIndex * grid.cellWidth, clip.y, clip.z, clip.w);
            }
        });
    }

    /// <summary>
    /// Rebuilds the grid for category type while preserving the selection. A type outside 1 to 3
    /// leaves suipian empty, so the grid is only cleared.
    /// </summary>
    private void ReSetCanpian(int type)
    {
        List<SuiPianItem> suipian = new List<SuiPianItem>();
        switch (type)
        {
            case 1:
                suipian = equipItem;
                break;
            case 2:
                suipian = ZhenFaItem;
                break;
            case 3:
                suipian = SkillItem;
                break;
        }
        // The old selection is remembered by slot name, which is the SuiPianId as a string,
        // because the slot objects are about to be destroyed.
        Selectedname = SelectedObj != null ? SelectedObj.name : null;
        SelectedObj = null;
        // Destroy takes effect at the end of the frame, so the old children are still counted this
        // frame. Reposition runs later and lays out only the new slots.
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform item = uiGrid.GetChild(i);
            Destroy(item.gameObject);
        }
        lveduoIndex = 0;
        // When a match is found, isHave tells SetItem to select the slot with that name instead of
        // the first one, and lveduoIndex records its column. Without a match, lveduoIndex stays 0.
        for (int i = 0; i < suipian.Count; i++)
        {
            if (Selectedname == suipian[i].SuiPianId.ToString())
            {
                isHave = true;
                lveduoIndex = i;
                break;
            }
        }
        for (int i = 0; i < suipian.Count; i++)
        {
            SetItem(suipian[i]);
        }
        StartCoroutine(Reposition(0.005f));
    }

    /// <summary>
    /// Looks up icon, name and quality in the config for the entry's type, instantiates a slot
    /// prefab under uiGrid and wires its click to ClickItem. It may also make this slot the
    /// selection and record it as the jump target.
    /// </summary>
    private void SetItem(SuiPianItem item)
    {
        Dictionary temp = new Dictionary();
        switch(item.SuiPianType ) {
            case 1:
                EquipData data1 = EquipConfigData.getSelf().getEquipData(item.SuiPianId);
                temp["icon"] = data1.icon;
                temp["name"] = data1.name;
                temp["pinZhi"] = data1.pinZhi;
                break;
            case 2:
                ZhenFaData data2 = ZhenFaConfigData.getSelf().dataDic[item.SuiPianId];
                temp["icon"] = data2.icon;
                temp["name"] = data2.name;
                temp["pinZhi"] = data2.pinZhi;
                break;
            case 3:
                JiNengData data3 = JiNengConfigData.getSelf().getWuXueData(item.SuiPianId);
                temp["icon"] = data3.tuBiao;
                temp["name"] = data3.name;
                temp["pinZhi"] = data3.pingZhi;
                break;
        }

        Transform Item = (Instantiate(Resources.Load("UI/lveduo/lveduoSlot")) as GameObject).transform;
        // Assigning parent keeps the world transform, so the local position and scale are reset to
        // match the grid cell.
        Item.parent = uiGrid;
        Item.localPosition = Vector3.zero;
        Item.localScale = Vector3.one;
        // The name is the SuiPianId, which ReSetCanpian uses for matching. GameProperty keeps the
        // entry for ShowSuiPianInfo.
        Item.name = item.SuiPianId.ToString();
        Item.GetComponent<GUIItem>().GameProperty = item;
        UITools.SetUITexture(Item.FindChild("Texture"), "Icons/icon/" + temp["icon"].ToString());
        UITools.SetUILabel3(Item.FindChild("Label"), temp["name"].ToString(), (int)temp["pinZhi"]);
        UITools.SetUISprite(Item.FindChild("Sprite (MPXX0039)"), (int)temp["pinZhi"]);
        // Normal builds select the first slot created. In a ReSetCanpian rebuild only the slot
        // named Selectedname is selected, and isHave is then cleared so that later slots are not
        // matched.
        if (isHave == false)
        {
            if (SelectedObj == null)
            {
                SelectedObj = Item.gameObject;
                SelectedObj.transform.FindChild("Sprite (select)").gameObject.SetActive(true);
                ShowSuiPianInfo(SelectedObj.transform);
            }
        }
        else
        {
            if (Selectedname == Item.name)
            {
                SelectedObj = Item.gameObject;
                SelectedObj.transform.FindChild("Sprite (select)").gameObject.SetActive(true);
                ShowSuiPianInfo(SelectedObj.transform);
                isHave = false;
            }
        }

        // Records the slot for the jump id so that ShowCurrentCanPian can click it after the grid
        // is built.
        if (item.SuiPianId == lveduoCP)
        {
            lveduoObj = Item.gameObject;
        }
        UIButtonMessage UIbutton = Item.gameObject.GetComponent< UIButtonMessage>();
        UIbutton.target = this.gameObject;
        UIbutton.functionName = "ClickItem";
    }

    /// <summary>
    /// Clicks on the already selected tab are ignored. The tab's name must parse as an int for
    /// SetShowType.
    /// </summary>
    private void Tab(GameObject gameObj)
    {
        if (gameObj != SelectedTab)
        {
            SetShowType(Convert.ToInt32(gameObj.name),gameObj);
        }
    }
    /// <summary>
    /// isHave and Selectedname pass the selection that ReSetCanpian wants to restore to SetItem.
    /// </summary>
    private bool isHave = false;
    private string Selectedname;
    /// <summary>
    /// A category with a zero count shows a message and returns, leaving the tab highlight and the
    /// grid unchanged. Otherwise it moves the highlight, rebuilds the grid with the first slot
    /// auto-selected and schedules a Reposition.
    /// </summary>
    private void SetShowType(int type ,GameObject obj)
    {
        List<SuiPianItem> suipian = new List<SuiPianItem>();

        switch (type)
        {
            case 1:
                if (lveduoVO.equipNumber == 0)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.wuequipsuipian));
                    return;
                }
                suipian = equipItem;
                break;
            case 2:
                if (lveduoVO.ZhenFaNumber == 0)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.wuzhenfasuipian));
                    return;
                }
                suipian = ZhenFaItem;
                break;
            case 3:
                if (lveduoVO.SkillNumber == 0)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.wuskillsuipian));
                    return;
                }
                suipian = SkillItem;
                break;
        }

        if (SelectedTab != null) { SelectedTab.transform.FindChild("Sprite (3)").gameObject.SetActive(false); }
        SelectedTab = obj;
        SelectedTab.transform.FindChild("Sprite (3)").gameObject.SetActive(true);
        SelectedObj = null;
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform item = uiGrid.GetChild(i);
            Destroy(item.gameObject);
        }

        // lveduoIndex changes only when an entry's id equals lveduoCP; otherwise it keeps its
        // previous value.
        for (int i = 0; i < suipian.Count; i++)
        {
            SetItem(suipian[i]);
            if (suipian[i].SuiPianId == lveduoCP)
            {
                lveduoIndex = i;
            }
        }
        StartCoroutine(Reposition(0.005f));
    }

    /// <summary>
    /// After a short wait, when the destroyed slots are gone, it restores the panel's baseline
    /// position and clip. It then sets repositionNow so that UIGrid lays out the new children on
    /// its next update.
    /// </summary>
    IEnumerator Reposition(float time)
    {
        yield return new WaitForSeconds(time);
        uiGrid.transform.parent.localPosition = localPostion;
        UIPanel up = uiGrid.transform.parent.GetComponent<UIPanel>();
        up.clipRange = clip;
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Receives the slot GameObject, moves the select highlight from the previous slot to this one
    /// and refreshes the detail view.
    /// </summary>
    private void ClickItem(GameObject gameobj)
    {
        if (SelectedObj != null)
        {
            SelectedObj.transform.FindChild("Sprite (select)").gameObject.SetActive(false);
        }
        SelectedObj = gameobj;
        SelectedObj.transform.FindChild("Sprite (select)").gameObject.SetActive(true);
        ShowSuiPianInfo(gameobj.transform);
    }

    /// <summary>
    /// Fills the detail view for a slot. It resolves config data for the icon, name and quality,
    /// and reads the live entry from lveduoVO's dictionary for the slot's type. It lays out
    /// LeftItem by HeChengNeedNumber, shows each count and enables ButtonPinHe only when every
    /// shown count is positive.
    /// </summary>
    private void ShowSuiPianInfo(Transform trans)
    {
        SuiPianItem item = (SuiPianItem)trans.GetComponent<GUIItem>().GameProperty;
        SuiPianItem canpian = new SuiPianItem();
        Dictionary temp = new Dictionary();
        string s = string.Empty;
        switch (item.SuiPianType)
        {
            case 1:
                EquipData data1 = EquipConfigData.getSelf().getEquipData(item.SuiPianId);
                temp["icon"] = data1.icon;
                temp["name"] = data1.name;
                temp["pinZhi"] = data1.pinZhi;
                // s is the prefix for the LeftItem icon paths. For example, s "zhenfacanpian" with
                // i = 2 loads "Icons/icon/zhenfacanpian3".
                s = "zhuangbeicanpian";
                canpian = lveduoVO.equipItem[item.SuiPianId];
                break;
            case 2:
                ZhenFaData data2 = ZhenFaConfigData.getSelf().dataDic[item.SuiPianId];
                temp["icon"] = data2.icon;
                temp["name"] = data2.name;
                temp["pinZhi"] = data2.pinZhi;
                canpian = lveduoVO.ZhenFaItem[item.SuiPianId];
                s = "zhenfacanpian";
                break;
            case 3:
                JiNengData data3 = JiNengConfigData.getSelf().getWuXueData(item.SuiPianId);
                temp["icon"] = data3.tuBiao;
                temp["name"] = data3.name;
                temp["pinZhi"] = data3.pingZhi;
                canpian = lveduoVO.SkillItem[item.SuiPianId];
                s = "jinengcanpian";
                break;
        }

        // Example: HeChengNeedNumber 3 activates LeftItem children 1, 4 and 5, which then show
        // SuiPianNumber[0], [1] and [2] in that order.
        SetCanPianLoc(canpian.HeChengNeedNumber);
        bool canpianColor = true;
        for (int i = 0; i < Canpianid.Count; i++)
        {
            Transform Item = gameObject.transform.Find("LeftItem/" + Canpianid[i]);
            string currentCanpian = FountController.instance.getInfo(FountController.instance.canpian) + "\n" + FountController.instance.getInfo(FountController.instance.zhi) + UITools.GetBigInt(i + 1);
            UITools.SetUILabel(Item.FindChild("Label"), currentCanpian);
            if (canpian.SuiPianNumber[i] > 0)
            {
                Item.FindChild("Sprite (MPXX0039)").gameObject.SetActive(true);
                UITools.SetUISprite(Item.FindChild("Sprite (MPXX0039)"), (int)temp["pinZhi"]);
                Item.FindChild("Texture").gameObject.SetActive(true);
                UITools.SetUITexture(Item.FindChild("Texture"), "Icons/icon/" + s + (i + 1));
                Item.FindChild("Texture").localScale = new Vector3(75, 75, 0);
                Item.FindChild("Tips").gameObject.SetActive(true);
                UITools.SetUILabel(Item.FindChild("Tips/Label"), canpian.SuiPianNumber[i].ToString());
            }
            else
            {
                canpianColor = false;
                Item.FindChild("Sprite (MPXX0039)").gameObject.SetActive(false);
                Item.FindChild("Texture").gameObject.SetActive(false);
                Item.FindChild("Tips").gameObject.SetActive(false);
            }

            // Each LeftItem slot sends its type, id, position and count to ShowRoleslist.
            UIButtonMessage uiutton = Item.GetComponent<UIButtonMessage>();
            uiutton.target = gameObject;
            uiutton.functionName = "ShowRoleslist";
            Dictionary da = new Dictionary();
            da["type"] = canpian.SuiPianType;
            da["id"] = canpian.SuiPianId;
            da["index"] = i;
            da["num"] = canpian.SuiPianNumber[i];
            uiutton.data = da;
        }

        // ButtonPinHe shows its liang child and calls HeCheng with type and suipianID. Otherwise
        // it shows its hui child and has no handler.
        if (canpianColor)
        {
            transform.FindChild("ButtonPinHe/hui").gameObject.SetActive(false);
            transform.FindChild("ButtonPinHe/liang").gameObject.SetActive(true);
            UIButtonMessage uitmessage = transform.FindChild("ButtonPinHe").GetComponent<UIButtonMessage>();
            uitmessage.target = gameObject;
            uitmessage.functionName = "HeCheng";
            Dictionary da = new Dictionary();
            da["type"] = canpian.SuiPianType;
            da["suipianID"] = canpian.SuiPianId;
            uitmessage.data = da;
        }
        else
        {
            transform.FindChild("ButtonPinHe/hui").gameObject.SetActive(true);
            transform.FindChild("ButtonPinHe/liang").gameObject.SetActive(false);
            UIButtonMessage uitmessage = transform.FindChild("ButtonPinHe").GetComponent<UIButtonMessage>();
            uitmessage.functionName = string.Empty;
        }

        // removeTime -1 means this entry has no countdown, so the label is hidden. Any other value
        // makes the entry the target of updateTime.
        if (canpian.removeTime == -1)
        {
            transform.FindChild("LabelRemoveTime").gameObject.SetActive(false);
        }
        else
        {
            SelectItem = new SuiPianItem();
            SelectItem = canpian;
            transform.FindChild("LabelRemoveTime").gameObject.SetActive(true);            
        }
        UITools.SetUILabel(gameObject.transform.FindChild("enableCreateNumber"), canpian.enableCreateNumber.ToString());
        UITools.SetUILabel3(gameObject.transform.FindChild("LabelName"), temp["name"].ToString(), (int)temp["pinZhi"]);
        transform.FindChild("RightItem/Sprite (MPXX0039)").gameObject.SetActive(true);
        UITools.SetUISprite(transform.FindChild("RightItem/Sprite (MPXX0039)"), (int)temp["pinZhi"]);
        transform.FindChild("RightItem/Texture").gameObject.SetActive(true);
        UITools.SetUITexture(transform.FindChild("RightItem/Texture"), "Icons/icon/" + temp["icon"]);

        UIButtonMessage UIbutton = transform.FindChild("RightItem").GetComponent<UIButtonMessage>();
        UIbutton.target = gameObject;
        UIbutton.functionName = "showTips";
        Dictionary d = new Dictionary();
        d["id"] = item.SuiPianId;
        UIbutton.data = d;

        // ZhenFa icons are drawn at 88, and equip and skill icons at 75.
        switch (item.SuiPianType)
        {
            case 1:
                gameObject.transform.FindChild("RightItem/Texture").localScale = new Vector3(75, 75, 0);
                break;
            case 2:
                gameObject.transform.FindChild("RightItem/Texture").localScale = new Vector3(88, 88, 0);
                break;
            case 3:
                gameObject.transform.FindChild("RightItem/Texture").localScale = new Vector3(75, 75, 0);
                break;
        }
    }

    /// <summary>
    /// Maps the required count to the LeftItem child names to show: 2 gives 1 and 6, 3 gives 1, 4
    /// and 5, 4 gives 2 to 5, 5 gives 1 to 5, and 6 gives 1 to 6. Any other count hides every
    /// child. Child names must parse as ints.
    /// </summary>
    private void SetCanPianLoc(int num)
    {
        Canpianid.Clear();
        switch (num)
        {
            case 2:
                Canpianid.Add(1);
                Canpianid.Add(6);               
                break;
            case 3:
                Canpianid.Add(1);
                Canpianid.Add(4);
                Canpianid.Add(5);
                break;
            case 4:
                Canpianid.Add(2);
                Canpianid.Add(3);
                Canpianid.Add(4);
                Canpianid.Add(5);
                break;
            case 5:
                Canpianid.Add(1);
                Canpianid.Add(2);
                Canpianid.Add(3);
                Canpianid.Add(4);
                Canpianid.Add(5);
                break;
            case 6:
                Canpianid.Add(1);
                Canpianid.Add(2);
                Canpianid.Add(3);
                Canpianid.Add(4);
                Canpianid.Add(5);
                Canpianid.Add(6);
                break;
        }
        Transform leftItem = gameObject.transform.Find("LeftItem");
        for (int i = 0; i < leftItem.childCount; i++)
        {
            int index = Convert.ToInt32(leftItem.GetChild(i).name);
            if (Canpianid.Contains(index))
            {
                leftItem.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                leftItem.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Runs every second from InvokeRepeating. It formats the selected entry's removeTime into the
    /// label, then decrements it in the VO. For example, 3 shows 00:00:03, then 2 and 1, and when
    /// the value reaches 0 the tick hides the label, requests LVEDUO_GET_SUIPIAN with the loading
    /// indicator shown and clears SelectItem, which stops the countdown.
    /// </summary>
    private void updateTime()
    {      
        if (SelectItem == null)
            return;
        switch (SelectItem.SuiPianType)
        {
            case 1:
                if (lveduoVO.equipItem[SelectItem.SuiPianId].removeTime <= 0)
                {
                    transform.FindChild("LabelRemoveTime").gameObject.SetActive(false);
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
                    Loading.Instance.isLoading(true);
                    SelectItem = null;
                    return;
                }
                UITools.SetUILabel(gameObject.transform.FindChild("LabelRemoveTime"), FountController.instance.getInfo(FountController.instance.wurenhecanpian) + "," + getTime(lveduoVO.equipItem[SelectItem.SuiPianId].removeTime) + FountController.instance.getInfo(FountController.instance.jianshaopinhecishu));
                lveduoVO.equipItem[SelectItem.SuiPianId].removeTime--;
                break;
            case 2:
                if (lveduoVO.ZhenFaItem[SelectItem.SuiPianId].removeTime <= 0)
                {
                    transform.FindChild("LabelRemoveTime").gameObject.SetActive(false);                    
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
                    Loading.Instance.isLoading(true);
                    SelectItem = null;
                    return;
                }
                UITools.SetUILabel(gameObject.transform.FindChild("LabelRemoveTime"), FountController.instance.getInfo(FountController.instance.wurenhecanpian) + "," + getTime(lveduoVO.ZhenFaItem[SelectItem.SuiPianId].removeTime) + FountController.instance.getInfo(FountController.instance.jianshaopinhecishu));
                lveduoVO.ZhenFaItem[SelectItem.SuiPianId].removeTime--;
                break;
            case 3:
                if (lveduoVO.SkillItem[SelectItem.SuiPianId].removeTime <= 0)
                {
                    transform.FindChild("LabelRemoveTime").gameObject.SetActive(false);
                    Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
                    Loading.Instance.isLoading(true);
                    SelectItem = null;
                    return;
                }
                UITools.SetUILabel(gameObject.transform.FindChild("LabelRemoveTime"), FountController.instance.getInfo(FountController.instance.wurenhecanpian) + "," + getTime(lveduoVO.SkillItem[SelectItem.SuiPianId].removeTime) + FountController.instance.getInfo(FountController.instance.jianshaopinhecishu));
                lveduoVO.SkillItem[SelectItem.SuiPianId].removeTime--;
                break;
        }
    }

    /// <summary>
    /// Formats seconds as zero-padded hh:mm:ss. For example, 3725 gives second 5, min 62, hour 1
    /// and then min 2, producing "01:02:05"; hours of 100 or more print with more than two digits.
    /// </summary>
    private string getTime(long time)
    {
        long second = time % 60;
        long min = time / 60;
        long hour = min / 60;
        min %= 60;

        string hour1 = hour < 10 ? ("0" + hour) : hour.ToString();
        string min1 = min < 10 ? ("0" + min) : min.ToString();
        string second1 = second < 10 ? ("0" + second) : second.ToString();

        return hour1 + ":" + min1 + ":" + second1;
    }

    /// <summary>
    /// data carries type and suipianID from ShowSuiPianInfo. The loading indicator stays on until a
    /// reply arrives, which HeChengReslut handles.
    /// </summary>
    private void HeCheng(Dictionary data)
    {
        GetGoodsTips.Instance.show_flag = true;            
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_HECHENG", data);
        Loading.Instance.isLoading(true);
    }

    /// <summary>
    /// A slot that already has a count only shows a message. An empty slot opens lveduoduishouUI
    /// with that slot's type, id, index and num.
    /// </summary>
    private void ShowRoleslist(Dictionary data)
    {
        int num = (int)data["num"];
        if (num > 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yiyougaicanpian));
            return;
        }
        GUIManage.Instance.RequestFirstUI2("lveduoduishouUI", data);
    }

    /// <summary>
    /// Makes the panel active again. Any type other than -1 also requests fresh data, and the
    /// result popup is shown in every case.
    /// </summary>
    public void BattleReslut(Dictionary data) 
    {
        gameObject.SetActive(true);
        if ((int)data["type"] != -1) 
        {
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
            Loading.Instance.isLoading(true);
        }
        TanChuKuangControl.Instance.Show(TanChuKuangType.LveDuoInfo, data);
    }


    /// <summary>
    /// Always requests fresh data after a synthesis reply. The parameter shadows the isHave field,
    /// and false shows the failure message.
    /// </summary>
    public void HeChengReslut(bool isHave)
    {
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
        Loading.Instance.isLoading(true);
        if (!isHave)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.hechengshibai));
        }
    }

    /// <summary>
    /// Requests fresh data from the server, which is expected to arrive through UpdateItem, and
    /// shows the loading indicator meanwhile.
    /// </summary>
    public void Refrush()
    {
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
        Loading.Instance.isLoading(true);
    }

    public void CloseUI() 
    {
        Close();
    }

    /// <summary>
    /// The RightItem button sends the selected entry's id here, and it is passed to
    /// UITools.showTips with 1.
    /// </summary>
    void showTips(Dictionary d)
    {
        int suipianId = (int)d["id"];
        UITools.showTips(suipianId, 1);
    }
}
