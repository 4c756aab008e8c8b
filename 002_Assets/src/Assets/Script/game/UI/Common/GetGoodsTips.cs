/*
 * Pops up a tip panel when the player gains goods. A caller sets show_flag and passes a list of
 * GoodsItem to ShowInfo, which forwards the list to ShowNext only while no panel is open. ShowNext
 * chooses how to build the panel: a builder picked by the item's type for a single item, or the
 * two-slot award panel for two items. It then parents that panel under this object and activates
 * it. Each builder stores its panel in the shared item field and wires its buttons, by method
 * name, to CloseItem or a Go* method. CloseItem waits briefly, hides this object and destroys the
 * panel, then clears item so the next list can be shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.goods;

/// <summary>
/// 获得物品，提示界面
/// </summary>
public class GetGoodsTips : MonoBehaviour
{
    /// <summary>
    /// Static handle to the last instance that ran Awake. Instance only reads it, so it is null
    /// until a GetGoodsTips has awoken.
    /// </summary>
    public static GetGoodsTips ggt;

    /// <summary>
    /// The panel currently instantiated from a Resources prefab, or null when none is open.
    /// ShowInfo builds a new panel only while this is null, and delayChangePanel destroys it and
    /// resets it to null. This field is the state shared between the builders and the close path.
    /// </summary>
    private GameObject item;

    /// <summary>
    /// One-shot gate read by ShowInfo. A caller must set it to true before each ShowInfo call, and
    /// the call clears it whether or not a panel is then built.
    /// </summary>
    public bool show_flag = false;
    public GetGoodsTips() { }

    /// <summary>
    /// Returns ggt with no lazy creation, so callers get null if no instance has awoken in the
    /// scene.
    /// </summary>
    public static GetGoodsTips Instance
    {
        get
        {
            return ggt;
        }
    }

    void Awake()
    {
        // Registers this instance as the static one; a later instance's Awake replaces it.
        ggt = this;
    }

    /// <summary>
    /// 处理获得物品列表，弹出提示
    /// </summary>
    public void ShowInfo(List<GoodsItem> list)
    {
        // The flag is consumed before item is checked, so a list passed while a panel is still
        // open is dropped, not queued.
        if (show_flag)
        {
            show_flag = false;

            if (item == null)
            {
                ShowNext(list);
            }
        }
    }

    /// <summary>
    /// type类型 3代表道具 4装备 5阵法 6门徒 7魂魄 8武学
    /// id物品ID
    /// num数量
    /// onlyid 唯一id
    /// </summary>
    public void ShowNext(List<GoodsItem> ai)
    {
        // A single item is dispatched on its type code. Types outside 3 to 8 fall to default and
        // build nothing.
        if (ai.Count == 1)
        {
            switch (ai[0].type)
            {
                case 3:
                    ShowDaoJu(ai[0].id);
                    break;
                case 4:
                    ShowZhuangBei(ai[0].id, ai[0].onlyid);
                    break;
                case 5:
                    ShowZhenFa(ai[0].id);
                    break;
                case 6:
                    ShowDiZi(ai[0].id);
                    break;
                case 7:
                    ShowHunPo(ai[0].id, ai[0].num);
                    break;
                case 8:
                    ShowJiNeng(ai[0].id);
                    break;
                default:
                    break;
            }
        }
        else if (ai.Count == 2)
        {
            // Exactly two items use the combined award panel. A list of any other length, zero or
            // three or more, builds nothing here.
            ShowAward(ai);
        }

        // This runs after every builder, so whatever local position a builder set, the panel ends
        // up as a child of this object at local (0,0,-20) with unit scale. If no builder ran and
        // item is still null, this object is left as it was and nothing appears.
        if (item != null)
        {
            item.transform.parent = this.transform;
            item.transform.localPosition = new Vector3(0, 0, -20);
            item.transform.localScale = Vector3.one;

            gameObject.SetActive(true);
        }
    }
   
    /// <summary>
    /// Fills the TipsAwards prefab. The config table for each entry is chosen by the digit count of
    /// its id: 4 digits ZhenFa, 5 DiZi, 6 JiNeng, 7 Equip, 8 Goods. For example, id 1203 has length
    /// 4 and is looked up in ZhenFaConfigData. Ids of any other length leave that slot as the
    /// prefab has it.
    /// </summary>
    private void ShowAward(List<GoodsItem> ai)
    {
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsAwards"));
        // This position is overwritten by ShowNext once the panel has been parented.
        item.transform.localPosition = new Vector3(0, 0, -50);
       
        for (int i = 0; i < ai.Count; i++)
        {
            // Slot children are named Slot0, Slot1 and so on after the list index, so the prefab
            // needs one slot per list entry or tSlot is null.
            Transform tSlot = item.transform.Find("Slot" + i);
            
            // Positive ids name whole items. Zero and negative ids go to the else branch, where
            // the absolute id selects the item and the name gets the 残片 suffix.
            if (ai[i].id > 0)
            {               
                switch (ai[i].id.ToString().Length)
                {
                    case 4:
                        ZhenFaData zFdt = ZhenFaConfigData.getSelf().dataDic[ai[i].id];
                        if (zFdt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), zFdt.name);
                            // The count label is "X" followed by num, so num 3 shows "X3".
                            UITools.SetUILabel(tSlot.Find("NumLabel"),  "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), zFdt.pinZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/" + zFdt.icon);
                        }
                        break;
                    case 5:
                        DiZiData dDt = DiZiCofigData.getSelf().dataDic[ai[i].id];
                        if (dDt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), dDt.name);
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), dDt.quality);
                            // Disciples show a portrait texture from
                            // role/<showId>/<showId>_touxiang rather than an icon under
                            // Icons/icon.
                            UITools.SetUITexture(tSlot.FindChild("show"), "role/" + dDt.showId + "/" + dDt.showId + "_touxiang");                         
                        }
                        break;
                    case 6:
                        JiNengData jDt = JiNengConfigData.getSelf().getWuXueData(ai[i].id);
                        if (jDt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), jDt.name);
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), jDt.pingZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/" + jDt.tuBiao);
                        }
                        break;
                    case 7:
                        EquipData eDt = EquipConfigData.getSelf().getEquipData(ai[i].id);
                        if (eDt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), eDt.name);
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), eDt.pinZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/" + eDt.icon);
                        }
                        break;
                    case 8:
                        GoodsData gdt = GoodsConfigData.getSelf().getGoodsData(ai[i].id);
                        if (gdt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), gdt.name);
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), gdt.quality);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/" + gdt.icon2);
                        }
                        break;
                }
            }
            else
            {
                // Mathf.Abs turns -1203 into 1203, which has 4 digits and so reads ZhenFa data.
                // Only lengths 4, 6 and 7 are handled on this branch. An id of 0 has length 1 and
                // matches no case.
                int id = Mathf.Abs(ai[i].id);
                switch (id.ToString().Length)
                {
                    case 4:
                        ZhenFaData zFdt = ZhenFaConfigData.getSelf().dataDic[id];
                        if (zFdt != null)
                        {
                            // Fragment entries keep the item's name and quality but append 残片, and
                            // each category uses one shared fragment icon instead of the item's
                            // own icon.
                            UITools.SetUILabel(tSlot.Find("NameLabel"), zFdt.name + "残片");
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), zFdt.pinZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/zhenfacanpian1");
                        }
                        break;
                    case 6:
                        JiNengData jDt = JiNengConfigData.getSelf().getWuXueData(id);
                        if (jDt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), jDt.name + "残片");
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), jDt.pingZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/jinengcanpian1");
                        }
                        break;
                    case 7:
                        EquipData eDt = EquipConfigData.getSelf().getEquipData(id);
                        if (eDt != null)
                        {
                            UITools.SetUILabel(tSlot.Find("NameLabel"), eDt.name + "残片");
                            UITools.SetUILabel(tSlot.Find("NumLabel"), "X" + ai[i].num);
                            UITools.SetUISprite(tSlot.Find("pinzhi"), eDt.pinZhi);
                            UITools.SetUITexture(tSlot.FindChild("show"), "Icons/icon/zhuangbeicanpian1");
                        }
                        break;
                }

            }
        }

        // This prefab's buttons are fetched with GetComponent, while the single-item builders add
        // new UIButtonMessage components. Both buttons send CloseItem by name to this object, so
        // renaming CloseItem disconnects them without a compile error.
        UIButtonMessage closeButton = item.transform.Find("CloseButton").GetComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage getButton = item.transform.Find("GetButton").GetComponent<UIButtonMessage>();
        getButton.target = gameObject;
        getButton.functionName = "CloseItem";
    }

    /// <summary>
    /// Click target for every panel. The GameObject argument is ignored, which is why the Go*
    /// methods can pass null. The actual teardown is deferred through a coroutine.
    /// </summary>
    private void CloseItem(GameObject target)
    {
        StartCoroutine(delayChangePanel(.2f));
    }

    IEnumerator delayChangePanel(float waitTime)
    {
        // The 0.2 second wait keeps the panel visible briefly after the click before it is torn
        // down.
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);

        // Detaching first removes the panel from this transform's children at once, because
        // Destroy only takes effect at the end of the frame. Clearing item afterwards is what lets
        // the next ShowInfo call build a new panel.
        item.transform.parent = null;
        GameObject.Destroy(item);
        item = null;

        // At guide step 49, when no guide is showing, the guide is pointed at the close button of
        // lveduoUI(Clone) under GUIManage. That Find path requires the panel to be present.
        if (!GuideManager.isShow && GuideManager.NowIndex == 49)
        {
            GameObject guid = GUIManage.Instance.transform.Find("lveduoUI(Clone)/ButtonClose").gameObject;
            GuideManager.Instance.showGuide(49, guid, new Vector2(168.0646f, 29.20236f), Vector3.zero);
        }
    }

    /// <summary>
    /// Target of the equipment panel's ButtonGo. It opens diziAboutUI as the first UI, then closes
    /// the tip the same way the close buttons do.
    /// </summary>
    private void GoEquip()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        CloseItem(null);
    }

    /// <summary>
    /// Target of the martial-art panel's ButtonGo. It opens the same diziAboutUI screen as GoEquip
    /// before closing the tip.
    /// </summary>
    private void GoWuXue()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        CloseItem(null);
    }

    /// <summary>
    /// Target of the disciple panel's ButtonFind. It opens diziListUI, then closes the tip.
    /// </summary>
    private void GoDiZi()
    {
        GUIManage.Instance.RequestFirstUI("diziListUI");
        CloseItem(null);
    }

    /// <summary>
    /// 获得阵法，提示界面
    /// </summary>
    /// <param name="id"></param>
    private void ShowZhenFa(int id)
    {
        UnityEngine.Debug.Log("显示获得阵法:" + id);

        // This builder does not parent or place the panel itself; ShowNext does that afterwards.
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsZhenfa"));
        ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];

        // NGUI colour markup: the quality colour prefix opens a colour and "[-]" closes it.
        // Qualities above 1 get a white outline effect and quality 1 or lower a black one; every
        // builder repeats this rule.
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(zhenFa.pinZhi) + zhenFa.name + "[-]";
        if (zhenFa.pinZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1";

        // Each bonus string has the form key:value;... For example, "k:0.5;0.6" splits on ':' into
        // "k" and "0.5;0.6", and the text before the first ';' is the value shown. The key selects
        // a ShuXingJianSuoData whose show text names the attribute. The string must contain ':' so
        // that element 1 exists.
        string[] plus11 = zhenFa.zhenShouPlus.Split(':');
        ShuXingJianSuoData jsData = ShuXingJianSuoConfigData.getSelf().data[plus11[0]];
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + jsData.show;
        DebugForGame.Log(plus11[1]);
        // For percentage attributes the value is scaled by 100, so "0.5" displays as "+50%".
        // Otherwise the raw text is shown, such as "+120".
        item.transform.Find("Label4").GetComponent<UILabel>().text = "+" + (jsData.isPer ? (System.Convert.ToSingle(plus11[1].Split(';')[0]) * 100) + "%" : plus11[1].Split(';')[0]);

        // zhenZhongPlus and zhenWeiPlus below are parsed with the same key:value;... split and
        // percentage rule as zhenShouPlus.
        string[] plus21 = zhenFa.zhenZhongPlus.Split(':');
        ShuXingJianSuoData jsData1 = ShuXingJianSuoConfigData.getSelf().data[plus21[0]];
        item.transform.Find("Label5").GetComponent<UILabel>().text = jsData1.show;
        item.transform.Find("Label6").GetComponent<UILabel>().text = "+" + (jsData1.isPer ? (System.Convert.ToSingle(plus21[1].Split(';')[0]) * 100) + "%" : plus21[1].Split(';')[0]);

        string[] plus31 = zhenFa.zhenWeiPlus.Split(':');
        ShuXingJianSuoData jsData2 = ShuXingJianSuoConfigData.getSelf().data[plus31[0]];
        item.transform.Find("Label7").GetComponent<UILabel>().text = jsData2.show;
        item.transform.Find("Label8").GetComponent<UILabel>().text = "+" + (jsData2.isPer ? (System.Convert.ToSingle(plus31[1].Split(';')[0]) * 100) + "%" : plus31[1].Split(';')[0]);

        item.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;
        // Only the part of shenJia before the first ';' is displayed, as in the martial-art and
        // equipment panels.
        item.transform.Find("Label11").GetComponent<UILabel>().text = "" + zhenFa.shenJia.Split(';')[0];
       
        DebugForGame.Log("zhenFa.icon:" + zhenFa.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + zhenFa.icon);
        
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(zhenFa.pinZhi);
        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(zhenFa.pinZhi);
        
        // Single-item builders add a fresh UIButtonMessage to each button and point it at this
        // object. ButtonClose and ButtonTurnoff both route to CloseItem.
        UIButtonMessage closeButton = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnClose = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseItem";
    }

    /// <summary>
    /// Builds the recruit-disciple panel from DiZiData. The first stat group fills the even labels
    /// 4 to 12, and the second group fills the odd labels 5 to 13 with a fixed "(0%)" suffix. The
    /// level label is fixed at "1(+0)". ButtonAccept closes the tip, and ButtonFind jumps to the
    /// disciple list through GoDiZi.
    /// </summary>
    private void ShowDiZi(int id)
    {
        game.log.Log.log("show Dizi:" + id);
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsRecruitApprentice"));
        DiZiData diziVo = DiZiCofigData.getSelf().dataDic[id];

        item.transform.Find("info/Label1").GetComponent<UILabel>().text = "1(+0)";

        UIButtonMessage closeButton = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnStore = item.transform.Find("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
        btnStore.target = gameObject;
        btnStore.functionName = "GoDiZi";


        item.transform.Find("info/Label2").GetComponent<UILabel>().text = diziVo.des;
        item.transform.Find("info/LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(diziVo.quality) + diziVo.name + "[-]";
        if (diziVo.quality > 1)
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Sprite (20)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(diziVo.quality);
        // The full-body texture comes from role/<showId>/<showId>_shenti, while the soul tip and
        // award slot use the _touxiang image in the same folder.
        item.transform.Find("TextureCharacter").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diziVo.showId + "/" + diziVo.showId + "_shenti");
        item.transform.Find("info/Label3").GetComponent<UILabel>().text = diziVo.attrStr;
      
        item.transform.Find("info/Label4").GetComponent<UILabel>().text = "" + diziVo.qiXueDef;
        item.transform.Find("info/Label6").GetComponent<UILabel>().text = "" + diziVo.wuGongDef;
        item.transform.Find("info/Label8").GetComponent<UILabel>().text = "" + diziVo.neiLiDef;
        item.transform.Find("info/Label10").GetComponent<UILabel>().text = "" + diziVo.shenFaDef;
        item.transform.Find("info/Label12").GetComponent<UILabel>().text = "" + diziVo.fangYuDef;

        item.transform.Find("info/Label5").GetComponent<UILabel>().text = "" + diziVo.mingZhongDef + "(0%)";
        item.transform.Find("info/Label7").GetComponent<UILabel>().text = "" + diziVo.shanBiDef + "(0%)";
        item.transform.Find("info/Label9").GetComponent<UILabel>().text = "" + diziVo.baoJiDef + "(0%)";
        item.transform.Find("info/Label11").GetComponent<UILabel>().text = "" + diziVo.kangBaoDef + "(0%)";
        item.transform.Find("info/Label13").GetComponent<UILabel>().text = "" + diziVo.huiXinDef+ "(0%)";
        // This builder parents and zeroes the panel itself; ShowNext afterwards sets the local z
        // to -20.
        item.transform.parent = this.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

        //引导
        if (GuideManager.NowIndex == 7)
        {
            // At guide step 7 the guide highlights ButtonAccept, and an extra click listener adds
            // GuildClick next to the CloseItem message, so both run when the player accepts.
            GuideManager.Instance.showGuide(7, item.transform.Find("ButtonAccept").gameObject, new Vector2(-289, -109), new Vector3(-11, 29, 0));
            UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += GuildClick;
        }
    }

    /// <summary>
    /// Extra ButtonAccept handler during guide step 7. It asks StoreControl to check its guide
    /// state when a StoreControl instance exists, and does nothing otherwise.
    /// </summary>
    private void GuildClick(GameObject t)
    {
        game.log.Log.log("GuildClick   " + t.name);
        if (StoreControl.Instance != null)
            StoreControl.Instance.CheckGuide();
    }

    /// <summary>
    /// 获得武学，提示界面
    /// </summary>
    /// <param name="id"></param>
    private void ShowJiNeng(int id)
    {
        // Builds the martial-art panel. The requirement area (Label5, att1, att2 and the Progress
        // Bar) is laid out in one of three ways. It is hidden when leiXing1 is 4, and shows a
        // single full bar when any of shenFa, waiGong or neiGong equals 10. In every other case it
        // shows a two-attribute bar.
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsWuxue"));

        JiNengData jiNeng = JiNengConfigData.getSelf().getWuXueData(id);

        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jiNeng.pingZhi) + jiNeng.name + "[-]";
        if (jiNeng.pingZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + jiNeng.tuBiao);
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(jiNeng.pingZhi);
        // Sprite (68) gets the category icon that SetWuXueType1 picks from leiXing1.
        SetWuXueType1(item.transform.Find("Sprite (68)"), jiNeng.leiXing1);
        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(jiNeng.pingZhi);
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1级";
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + jiNeng.shenJia.Split(';')[0];
        item.transform.Find("Label4").GetComponent<UILabel>().text = "" + jiNeng.zhenQiZhanYong + "";
        item.transform.Find("Label6").GetComponent<UILabel>().text = "" + jiNeng.miaoShu;

        // When leiXing1 is 4 the requirement widgets are hidden. Label1 instead shows one
        // attribute bonus parsed from shuXingJiaCheng with the same key:value;... split and
        // percentage rule as the ShowZhenFa bonuses.
        if (jiNeng.leiXing1 == 4)
        {
            item.transform.Find("Label5").gameObject.SetActive(false);
            item.transform.Find("att1").gameObject.SetActive(false);
            item.transform.Find("att2").gameObject.SetActive(false);
            item.transform.Find("Progress Bar").gameObject.SetActive(false);

            //强行加属性
            string[] attr21 = jiNeng.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData jsData1 = ShuXingJianSuoConfigData.getSelf().data[attr21[0].ToString()];
            item.transform.Find("Label1").GetComponent<UILabel>().text = jsData1.show + "+" + (jsData1.isPer ? (System.Convert.ToSingle(attr21[1].Split(';')[0]) * 100) + "%" : attr21[1].Split(';')[0]);
        }
        else if (jiNeng.shenFa == 10 || jiNeng.waiGong == 10 || jiNeng.neiGong == 10)//强行加属性
        {
            // A requirement of 10 is shown as a full bar (slider 1.0) with att2 blank. The bar is
            // named by GetSkillType(leiXing1), not by which of the three fields holds the 10.
            item.transform.Find("Label5").gameObject.SetActive(true);
            item.transform.Find("att1").gameObject.SetActive(true);
            item.transform.Find("att2").gameObject.SetActive(true);
            item.transform.Find("Progress Bar").gameObject.SetActive(true);

            item.transform.Find("att1").GetComponent<UILabel>().text = GetSkillType(jiNeng.leiXing1);
            item.transform.Find("att2").GetComponent<UILabel>().text = "";
            item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + jiNeng.leiXing1;
            item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = 1.0f;
            string reqstr = "施展需运用十成" + GetSkillType(jiNeng.leiXing1);
            UITools.SetUILabel(item.transform.Find("Label5"), reqstr);
            // Label1 shows the attribute type text for leiXing2 followed by the first damage
            // coefficient, so shangHaiXiShu needs at least one element.
            item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNeng.leiXing2) + jiNeng.shangHaiXiShu[0];
        }
        else
        {
            item.transform.Find("Label5").gameObject.SetActive(true);
            item.transform.Find("att1").gameObject.SetActive(true);
            item.transform.Find("att2").gameObject.SetActive(true);
            item.transform.Find("Progress Bar").gameObject.SetActive(true);
            string att1Str = string.Empty;
            string att2Str = string.Empty;
            // Picks a pair of attribute names from leiXing1 and which requirement fields are
            // non-zero. For example, leiXing1 2 with shenFa 0 gives 精气 and 力量, while shenFa 3
            // gives 速度 and 精气. Any other leiXing1 leaves both strings empty.
            switch (jiNeng.leiXing1)
            {
                case 1:
                    att1Str = jiNeng.shenFa > 0 ? "速度" : "精气";
                    att2Str = "力量";
                    break;
                case 2:
                    att1Str = jiNeng.shenFa > 0 ? "速度" : "精气";
                    if (att1Str.Equals("精气"))
                    {
                        att2Str = "力量";
                    }
                    else
                    {
                        att2Str = "精气";
                    }
                    break;
                case 3:
                    att1Str = "速度";
                    att2Str = jiNeng.neiGong > 0 ? "精气" : "力量";
                    break;
            }
            item.transform.Find("att1").GetComponent<UILabel>().text = att1Str;
            item.transform.Find("att2").GetComponent<UILabel>().text = att2Str;
            // The bar sprites are named skill_1 to skill_3 through the string-to-number
            // GetSkillType, and the fill is att2's requirement over 10. For example, att2 力量 with
            // waiGong 4 gives sliderValue 0.4. Names outside the three cases fall back to skill_1
            // and a full bar.
            item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2Str);
            item.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1Str);
            item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att2Str, jiNeng);
            // The requirement sentence puts GetBigInt's text for each attribute's field before
            // that attribute's name, att1 first and then att2.
            string reqstr = "施展需运用" + GetSkillReleaseScale(att1Str, jiNeng) + "成" + att1Str + GetSkillReleaseScale(att2Str, jiNeng) + "成" + att2Str;
            UITools.SetUILabel(item.transform.Find("Label5"), reqstr);
            item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNeng.leiXing2) + jiNeng.shangHaiXiShu[0];
        }

        item.transform.parent = this.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;


        UIButtonMessage closeButton = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnClose = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseItem";

        // ButtonGo leads to GoWuXue, and the two close buttons lead to CloseItem.
        UIButtonMessage btnStore = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        btnStore.target = gameObject;
        btnStore.functionName = "GoWuXue";
    }

    /// <summary>
    /// Builds the equipment panel from two sources. Static EquipData looked up by id supplies name,
    /// quality, bonuses and icon. The player's EquipVO2, looked up by onlyid in equipList of the
    /// HERO_PLAYER_INFO proxy, supplies chushi, chengzhang and smaQuality. So onlyid must already
    /// be in the player's equipment list when the tip is shown.
    /// </summary>
    private void ShowZhuangBei(int id, long onlyid)
    {
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipEquip"));

        EquipData equip = EquipConfigData.getSelf().getEquipData(id);

        game.model.vo.HeroPlayer.SchoolInfoVO playerVo = (game.model.vo.HeroPlayer.SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
        com.game.common.game.model.vo.equip.EquipVO2 equip2 = playerVo.equipList[onlyid];

        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(equip.pinZhi) + equip.name + "[-]";
        if (equip.pinZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = "+" + equip2.chushi; ;
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1级"; 
        UITools.SetUILabel(item.transform.FindChild("FenLei/Label"), EquipControl.GetEquipType(equip.ztype));
        // A shuXingFuJia of "-1" means no extra attributes, and both labels show 无. Otherwise it
        // is a ';'-separated list of key:value pairs, and only the first two are displayed. For
        // example, "a:0.5;b:30" shows a with +50% if a is a percentage attribute, and b with +30
        // if b is not. A single entry leaves Label4 as 无.
        if (equip.shuXingFuJia != "-1")
        {
            string[] jiacheng1 = equip.shuXingFuJia.Split(';');

            ShuXingJianSuoData data1 = ShuXingJianSuoConfigData.getSelf().data[jiacheng1[0].Split(':')[0]];

            DebugForGame.Log("值1:" + jiacheng1[0].Split(':')[1]);
            item.transform.Find("Label3").GetComponent<UILabel>().text = data1.show + "+" + (data1.isPer ? (System.Convert.ToSingle(jiacheng1[0].Split(':')[1]) * 100) + "%" : jiacheng1[0].Split(':')[1]); ;
            if (jiacheng1.Length == 1)
            {
                item.transform.Find("Label4").GetComponent<UILabel>().text = "无"; 
            }
            else
            {
                ShuXingJianSuoData data2 = ShuXingJianSuoConfigData.getSelf().data[jiacheng1[1].Split(':')[0]];
                DebugForGame.Log("值2:" + jiacheng1[1].Split(':')[1]);
                item.transform.Find("Label4").GetComponent<UILabel>().text = data2.show + "+" + (data2.isPer ? (System.Convert.ToSingle(jiacheng1[1].Split(':')[1]) * 100) + "%" : jiacheng1[1].Split(':')[1]); ;
            }
        }
        else
        {
            item.transform.Find("Label3").GetComponent<UILabel>().text = "无"; 
            item.transform.Find("Label4").GetComponent<UILabel>().text = "无"; 
        }

        item.transform.Find("Label5").GetComponent<UILabel>().text = "" + equip.desc;
        UITools.SetUISprite3(item.transform.Find("Sprite (zhuangbei015)"), equip2.smaQuality);
        item.transform.Find("Label6").GetComponent<UILabel>().text = "初始" + equip2.chushi + " 成长" + equip2.chengzhang;
        item.transform.Find("Label7").GetComponent<UILabel>().text = "" + equip.shenJia.Split(';')[0];
        // Label8 shows the display name of shuXingDef's key, the part before ':', followed by a
        // colon.
        item.transform.Find("Label8").GetComponent<UILabel>().text = ShuXingJianSuoConfigData.getSelf().data[equip.shuXingDef.Split(':')[0]].show + ":";
        DebugForGame.Log("eData.icon:" + equip.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + equip.icon);
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(equip.pinZhi);
        // Equipment in a suit (suitID not -1) shows the suit frame set by quality and hides the
        // normal quality frame; otherwise the reverse.
        if (equip.suitID != -1)
        {
            UITools.SetUISprite6(item.transform.Find("slot1/taozhuang/kuang"), equip.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(true);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(equip.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(false);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(true);
        }

        UIButtonMessage closeButton = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnClose = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseItem";

        UIButtonMessage btnStore = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        btnStore.target = gameObject;
        btnStore.functionName = "GoEquip";
        item.transform.parent = this.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

        // At guide step 48, when no guide is showing, the guide is pointed at ButtonTurnoff.
        // delayChangePanel separately handles step 49 once a tip closes.
        if (!GuideManager.isShow && GuideManager.NowIndex == 48)
        {
            GameObject guid = item.transform.Find("ButtonTurnoff").gameObject;
            GuideManager.Instance.showGuide(48, guid, new Vector2(-186.8154f, 98.40044f), new Vector3(0, 0, 0));
        }
    }

    /// <summary>
    /// Builds the item panel from GoodsData. Label1 shows the count that KindUtil.GetBagGoodsNum
    /// reports for the id, and the icon uses icon2 as the award slots do. There are only close
    /// buttons and no Go target.
    /// </summary>
    private void ShowDaoJu(int id)
    {
       
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsDaoju"));
        GoodsData goods = GoodsConfigData.getSelf().getGoodsData(id);

        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(goods.quality) + goods.name + "[-]";
        if (goods.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetBagGoodsNum(id).ToString(); ;
        item.transform.Find("Label2").GetComponent<UILabel>().text = "" + goods.gaiShu; 
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + goods.description;
        DebugForGame.Log("goods.icon2:" + goods.icon2);
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + goods.icon2);
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(goods.quality);
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(goods.quality);
        UIButtonMessage closeButton = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnClose = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseItem";

        item.transform.parent = this.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Builds the soul panel for the disciple with this id, showing its portrait and num as one or
    /// two digit sprites.
    /// </summary>
    private void ShowHunPo(int id, int num)
    {
        game.log.Log.log("show Hunpo:" + id);
        item = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/TipsRecruitSoul"));

        DiZiData diziVo = DiZiCofigData.getSelf().dataDic[id];

        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(diziVo.quality) + diziVo.name + "[-]";
        if (diziVo.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = "" + diziVo.des;
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diziVo.showId + "/" + diziVo.showId + "_touxiang");
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(diziVo.quality);
        // Qualities above 4 show the biaozhi badge. Qualities 5 and 6 set its sprite, and any
        // higher quality keeps the sprite the prefab has.
        if (diziVo.quality > 4)
        {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(true);
            if (diziVo.quality == 5)
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            else if (diziVo.quality == 6)
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
        }
        else
        {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(false);
        }
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(diziVo.quality);
      
        Transform oneNum = item.transform.Find("one");
        Transform twoNum = item.transform.Find("two");

        // Two-digit display splits num into tens and units, so 23 gives GetNum(2) and GetNum(3).
        // Values below 10, including 0 and negatives, use the single-digit branch. At 100 or more
        // the tens part passed to GetNum is itself 10 or more.
        if (num >= 10)
        {
            oneNum.gameObject.SetActive(false);
            twoNum.gameObject.SetActive(true);

            twoNum.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num / 10);
            twoNum.Find("num2").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num % 10);
        }
        else
        {
            oneNum.gameObject.SetActive(true);
            twoNum.gameObject.SetActive(false);

            oneNum.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num);
        }

        UIButtonMessage closeButton = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        closeButton.target = gameObject;
        closeButton.functionName = "CloseItem";

        UIButtonMessage btnClose = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        btnClose.target = gameObject;
        btnClose.functionName = "CloseItem";

        item.transform.parent = this.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

    }

    /// <summary>
    /// Sets the category sprite for a martial-art type. Types 1 and 2 share one sprite, and any
    /// type outside 1 to 4 sets an empty sprite name. trans must carry a UISprite.
    /// </summary>
    public static void SetWuXueType1(Transform trans, int type)
    {
        string sprName = string.Empty;
        switch (type)
        {
            case 1:
                sprName = "wuxue02";
                break;
            case 2:
                sprName = "wuxue02";
                break;
            case 3:
                sprName = "69";
                break;
            case 4:
                sprName = "wuxue01";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = sprName;
    }

    /// <summary>
    /// Maps type 1 to 3 to its attribute name. Any other number returns an empty string, which
    /// callers show as blank text.
    /// </summary>
    private static string GetSkillType(int type)
    {
        string reStr = string.Empty;
        switch (type)
        {
            case 1:
                reStr = "力量";
                break;
            case 2:
                reStr = "精气";
                break;
            case 3:
                reStr = "速度";
                break;
        }
        return reStr;
    }

    /// <summary>
    /// Inverse of the int overload, used to build skill_N sprite names. Any string other than the
    /// three names yields 1.
    /// </summary>
    private static int GetSkillType(string typeStr)
    {
        int reStr = 1;
        switch (typeStr)
        {
            case "力量":
                reStr = 1;
                break;
            case "精气":
                reStr = 2;
                break;
            case "速度":
                reStr = 3;
                break;
        }
        return reStr;
    }

    /// <summary>
    /// Returns the named attribute's requirement as a fraction of 10 for the slider: 力量 reads
    /// waiGong, 精气 neiGong and 速度 shenFa. For example, neiGong 7 gives 0.7. Any other string
    /// returns 1, a full bar.
    /// </summary>
    public static float GetSkillReleaseItem(string typeStr, JiNengData jnd)
    {
        float reStr = 1f;
        switch (typeStr)
        {
            case "力量":
                reStr = (float)jnd.waiGong / 10f;
                break;
            case "精气":
                reStr = (float)jnd.neiGong / 10f;
                break;
            case "速度":
                reStr = (float)jnd.shenFa / 10f;
                break;
        }
        return reStr;
    }

    /// <summary>
    /// Uses the same name-to-field mapping as GetSkillReleaseItem, but returns UITools.GetBigInt's
    /// text for the raw field value for the requirement sentence. Any other string gives an empty
    /// string.
    /// </summary>
    public static string GetSkillReleaseScale(string typeStr, JiNengData jnd)
    {
        string reStr = string.Empty;
        switch (typeStr)
        {
            case "力量":
                reStr = UITools.GetBigInt(jnd.waiGong);
                break;
            case "精气":
                reStr = UITools.GetBigInt(jnd.neiGong);
                break;
            case "速度":
                reStr = UITools.GetBigInt(jnd.shenFa);
                break;
        }
        return reStr;
    }

}
