/*
 * Shows queued award items one at a time as popup tip panels. AddInfoData appends items to the
 * queue and ShowInfo starts the chain when no panel is open. ShowNext takes the front item, builds
 * a panel prefab for its award type, parents it under this object and activates it. The panel's
 * close buttons route through CloseItem, which after 0.2 s destroys the panel and calls ShowNext
 * again. When the queue runs dry, ShowNext hands callback to DuiWuShengJi if isShow is set. The
 * Go* buttons empty the queue and leave for another screen instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.util;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetGoodsShowInfoControl : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance and stays null until one has
    /// awoken.
    /// </summary>
    static GetGoodsShowInfoControl gsc;
    public static GetGoodsShowInfoControl Instance
    {
        get
        {
            return gsc;
        }
    }
    /// <summary>
    /// When true, each panel builder that checks it hides "Sprite (xiaoguan37)" and swaps its
    /// action buttons for plain close buttons, and CloseItem discards the rest of the queue.
    /// CloseItem sets it back to false, so it lasts for a single panel.
    /// </summary>
    public bool IsTipsModel
    {
        get;
        set;
    }    

    /// <summary>
    /// Read only by ShowCanPian, which unboxes the "big", "small" and "type" entries as int, so
    /// those entries must hold boxed ints for the cast to succeed.
    /// </summary>
    public Dictionary GuanKaData;
    /// <summary>
    /// Fired directly by GoEquip and GoWuXue, or passed to DuiWuShengJi when the queue finishes
    /// with isShow set. Either path clears it afterwards, so it runs at most once per chain.
    /// </summary>
    public System.Action callback;
    /// <summary>
    /// Decides whether DuiWuShengJi is shown once the queue empties. ShowNext and every Go* handler
    /// reset it to false.
    /// </summary>
    public bool isShow=false;

    void Awake()
    {
        gsc = this;
    }

    /// <summary>
    /// FIFO queue of pending awards. ShowNext consumes it from index 0, and CloseItem (in tips
    /// mode) and the Go* handlers clear it.
    /// </summary>
    List<game.model.vo.guanQia.AwardItem> list = new List<game.model.vo.guanQia.AwardItem>();

    /// <summary>
    /// The loading indicator is switched on and off around a synchronous call. If a panel is
    /// already open (item is not null), nothing new starts here, and the newly added items appear
    /// after that panel closes. ShowDiZi and ShowZhuangBei switch loading on again and turn it off
    /// after their own 0.2 s delay.
    /// </summary>
    public void ShowInfo()
    {


        
        Loading.Instance.isLoading(true);
        if (item == null)
        {
            ShowNext();
        }

        Loading.Instance.isLoading(false);


    }

    public void AddInfoData(game.model.vo.guanQia.AwardItem ai)
    {
        list.Add(ai);
    }

    /// <summary>
    /// Either ends the chain or shows exactly one award. The removed item is gone from the queue
    /// before its panel is built, so a panel's CloseItem leads straight on to the next entry. An
    /// award type outside the switch builds no panel; item then stays null, and nothing calls
    /// ShowNext again until the next ShowInfo.
    /// </summary>
    void ShowNext()
    {
        // End of chain: DuiWuShengJi receives callback only when isShow is set, and callback is
        // cleared either way, so a later chain starts without it.
        if (list.Count <= 0)
        {
            if (isShow)
            {
                DuiWuShengJi.Instance.ShowInfo(callback);
                isShow = false;
            }
            callback = null;
            return;
        }
        game.model.vo.guanQia.AwardItem ai = list[0];
        list.RemoveAt(0);
        // Types 51 and 52 share the soul panel, and type 7 passes the whole AwardItem because the
        // equipment panel needs the per-instance data in ai.equip.
        switch (ai.type)
        {
            case 4:
                ShowZhenFa(ai.id);
                break;
            case 5://弟子
                ShowDiZi(ai.id);
                break;
            case 6://技能
                ShowJiNeng(ai.id);
                break;
            case 7://装备
                ShowZhuangBei(ai);
                break;
            case 8://道具
                ShowDaoJu(ai.id);
                break;
            case 9://残片
                ShowCanPian(ai.id);
                break;
            case 51:
            case 52://魂魄
                ShowHunPo(ai.id, ai.num);
                break;
          
                
        }

        // ShowZhenFa does not parent its panel itself, so this step is what attaches it. For the
        // other builders, the z of -5 set here overrides the Vector3.zero they assign inside.
        if (item != null)
        {
            item.transform.parent = transform;
            item.transform.localPosition = new Vector3(0, 0, -5);
            item.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            Debug.Log("显示 tips ======>>>" + gameObject.name);
        }
    }

    /// <summary>
    /// The button message delivers the clicked object as target, which is ignored, and GoDiZi
    /// passes null. CanpianId is reset because the fragment panel that set it is closing.
    /// </summary>
    void CloseItem(GameObject target)
    {
        CanpianId = 0; 
        // In tips mode, the queued awards are dropped, so the ShowNext at the end of the delay
        // finds an empty list and ends the chain.
        if (IsTipsModel) { 
            IsTipsModel = false;
            if (list != null)
            {
                list.Clear();
            }
        }
        // The 0.2 s wait happens before the panel is destroyed, so the guide lookups in
        // delayChangePanel run while the panel still exists.
        StartCoroutine(delayChangePanel(0.2f));
    }

    /// <summary>
    /// The guide checks run first, while GameObject.Find can still reach the stage UI. The panel is
    /// then hidden, unparented and destroyed, and item is nulled before ShowNext, because ShowNext
    /// and ShowInfo treat a null item as "no panel open".
    /// </summary>
    IEnumerator delayChangePanel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (GuideManager.NowIndex == 17)
        {
            GuideManager.Instance.showGuide(17, GameObject.Find("UI Root (2D)/Camera/Anchor/UI/xiaoguankaUI(Clone)/ButtonClose").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-63, -4, 0));
        }
        // Guide step 4 appears only after the last queued award has closed (list empty) and only
        // while the GuanQiaUIControl panel is active.
        if (GuideManager.NowIndex == 4 && list.Count == 0 && GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf)
        {
            GuideManager.Instance.showGuide(4, GuanQiaUIControl.instance.transform.FindChild("ButtonClose").gameObject, Vector2.zero, Vector3.zero);
        }

        gameObject.SetActive(false);
        item.transform.parent = null;
        Destroy(item);
        item = null;
        ShowNext();
    }

    /// <summary>
    /// Leaves the award flow for the "diziAboutUI" screen. The queue is cleared and isShow reset,
    /// so ShowNext is not reached and DuiWuShengJi is skipped. callback runs here instead and is
    /// then cleared.
    /// </summary>
    void GoEquip()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        list.Clear();
        gameObject.SetActive(false);  
        item.transform.parent = null;
        Destroy(item); 
        item = null;
        isShow = false;
        if (callback != null)
        {
            callback();
            callback = null;
        }       

    }

    /// <summary>
    /// Same teardown as GoEquip. The panel is destroyed, the queue and isShow are reset, and
    /// callback is invoked once and cleared after the "diziAboutUI" request.
    /// </summary>
    void GoWuXue()
    {
        GUIManage.Instance.RequestFirstUI("diziAboutUI");
        list.Clear();
        gameObject.SetActive(false);       
        item.transform.parent = null;
        Destroy(item);    
        item = null;
        isShow = false;
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }

    /// <summary>
    /// Posts "LVEDUO_GET_SUIPIAN" through the NET_FACADE instance and switches the loading
    /// indicator on without switching it off here. Unlike GoEquip, callback is neither invoked nor
    /// cleared, and ShowNext is not called.
    /// </summary>
    void GoLveduo()
    {
        IFacade rf_facade;
        rf_facade = Facade.GetInstance(GameFacade.NET_FACADE);
        rf_facade.SendNotification("LVEDUO_GET_SUIPIAN");
        Loading.Instance.isLoading(true);
        list.Clear();
        gameObject.SetActive(false);      
        item.transform.parent = null;
        Destroy(item);     
        item = null;
        isShow = false;
    }

    /// <summary>
    /// Clearing the queue before CloseItem means the delayed ShowNext finds the list empty and ends
    /// the chain, showing DuiWuShengJi only if isShow is still set.
    /// </summary>
    void GoDiZi()
    {
        GUIManage.Instance.RequestFirstUI("diziListUI");
        list.Clear();

        CloseItem(null);
    }
    /// <summary>
    /// The panel currently on screen. It is non-null from a Show* builder until delayChangePanel or
    /// a Go* handler destroys it, and ShowInfo relies on it to detect an open panel.
    /// </summary>
    GameObject item;

    /// <summary>
    /// Builds the formation panel. The three bonus strings share the format "key:value;…": the key
    /// selects a ShuXingJianSuoData row, and only the part before the first ';' is shown. For
    /// zhenShouPlus "k:0.5;0.8" with an isPer row, Label4 reads "+50%"; without isPer it reads
    /// "+0.5". The panel is not parented here; ShowNext does it.
    /// </summary>
    void ShowZhenFa(int id)
    {
        Debug.Log("显示获得阵法:" + id);
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsZhenfa"));

        ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];
        // The quality colour prefix plus the closing "[-]" tag tint only the name. Qualities above
        // 1 get a white outline and the rest black, a rule repeated by every builder.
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

        string[] hpStr = zhenFa.zhenShouPlus.Split(':');
        ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[hpStr[0]];
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + sd.show;
        DebugForGame.Log(hpStr[1]);
        // System.Convert.ToSingle parses with the current culture, and the value must be numeric
        // or the parse throws before the panel is finished.
        item.transform.Find("Label4").GetComponent<UILabel>().text = "+" + (sd.isPer ? System.Convert.ToSingle(hpStr[1].Split(';')[0]) * 100 + "%" : hpStr[1].Split(';')[0]); ;


        string[] mpStr = zhenFa.zhenZhongPlus.Split(':');
        sd = ShuXingJianSuoConfigData.getSelf().data[mpStr[0]];
        item.transform.Find("Label5").GetComponent<UILabel>().text = sd.show; ;
        item.transform.Find("Label6").GetComponent<UILabel>().text = "+" + (sd.isPer ? (System.Convert.ToSingle(mpStr[1].Split(';')[0])) * 100 + "%" : mpStr[1].Split(';')[0]);

        string[] wmStr = zhenFa.zhenWeiPlus.Split(':');
        sd = ShuXingJianSuoConfigData.getSelf().data[wmStr[0]];
        item.transform.Find("Label7").GetComponent<UILabel>().text = sd.show;
        item.transform.Find("Label8").GetComponent<UILabel>().text = "+" + (sd.isPer ? (System.Convert.ToSingle(wmStr[1].Split(';')[0])) * 100 + "%" : wmStr[1].Split(';')[0]); ;

        item.transform.Find("Label9").GetComponent<UILabel>().text = "" + zhenFa.desc;

        item.transform.Find("Label11").GetComponent<UILabel>().text = "" + zhenFa.shenJia.Split(';')[0];

        DebugForGame.Log("zhenFa.icon:" + zhenFa.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + zhenFa.icon) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(zhenFa.pinZhi);

        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(zhenFa.pinZhi);

        // Both ButtonClose and ButtonTurnoff send "CloseItem" by name to this object, which is how
        // a closed panel leads to the next award.
        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";


        UIButtonMessage ubm1 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        ubm1.target = gameObject;
        ubm1.functionName = "CloseItem";
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the disciple panel. Its action buttons depend on IsTipsModel: normally ButtonAccept
    /// closes and ButtonFind goes to the disciple list, while in tips mode both are hidden and
    /// ButtonClose/ButtonTurnoff close instead.
    /// </summary>
    void ShowDiZi(int id)
    {
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsRecruitApprentice"));

        DiZiData data = DiZiCofigData.getSelf().dataDic[id];

        // A newly gained disciple is shown at the fixed level text "1(+0)", and the secondary
        // stats below get a fixed "(0%)" suffix rather than computed percentages.
        item.transform.Find("info/Label1").GetComponent<UILabel>().text = "1(+0)";
        item.transform.Find("info/Label2").GetComponent<UILabel>().text = data.des;

        item.transform.Find("info/LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(data.quality) + data.name + "[-]";
        if (data.quality > 1)
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("info/LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Sprite (20)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.quality);

        // The body texture path is built from showId twice, e.g. showId 12 loads
        // "role/12/12_shenti".
        item.transform.Find("TextureCharacter").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + data.showId + "/" + data.showId + "_shenti") as Texture2D;

        item.transform.Find("info/Label3").GetComponent<UILabel>().text = data.attrStr;
        item.transform.Find("info/Label4").GetComponent<UILabel>().text = data.qiXueDef.ToString();
        item.transform.Find("info/Label6").GetComponent<UILabel>().text = data.wuGongDef.ToString();
        item.transform.Find("info/Label8").GetComponent<UILabel>().text = data.neiLiDef.ToString();
        item.transform.Find("info/Label10").GetComponent<UILabel>().text = data.shenFaDef.ToString();
        item.transform.Find("info/Label12").GetComponent<UILabel>().text = data.fangYuDef.ToString();


        item.transform.Find("info/Label5").GetComponent<UILabel>().text = data.mingZhongDef + "(0%)";
        item.transform.Find("info/Label7").GetComponent<UILabel>().text = data.shanBiDef + "(0%)";
        item.transform.Find("info/Label9").GetComponent<UILabel>().text = data.baoJiDef + "(0%)";
        item.transform.Find("info/Label11").GetComponent<UILabel>().text = data.kangBaoDef + "(0%)";
        item.transform.Find("info/Label13").GetComponent<UILabel>().text = data.huiXinDef + "(0%)";


        UIButtonMessage ubm = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage ubm1 = item.transform.Find("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
        ubm1.target = gameObject;
        ubm1.functionName = "GoDiZi";

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
            ubm.gameObject.SetActive(false);
            ubm1.gameObject.SetActive(false);
            UIButtonMessage ubm2 = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
            ubm2.target = gameObject;
            ubm2.functionName = "CloseItem";
            ubm2.gameObject.SetActive(true);

            UIButtonMessage ubm3 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
            ubm3.target = gameObject;
            ubm3.functionName = "CloseItem";
            ubm3.gameObject.SetActive(true);
        }
        else
        {
            ubm.gameObject.SetActive(true);
            ubm1.gameObject.SetActive(true);

            item.transform.Find("ButtonClose").gameObject.SetActive(false);
            item.transform.Find("ButtonTurnoff").gameObject.SetActive(false);
        }

        // Loading stays on for 0.2 s until delayCheckGuid turns it off. The delay gives the newly
        // parented panel time before the guide is attached to its ButtonAccept.
        Loading.Instance.isLoading(true);


        DelayManager.instance.delayToFunction(0.2f, delayCheckGuid);


    }

    /// <summary>
    /// Reads item when the delay fires, so it expects the disciple panel still to be the current
    /// one. Guide steps 7 and 53 both point at ButtonAccept; 53 additionally needs
    /// secondShangZhenStatus to be Second.
    /// </summary>
    void delayCheckGuid()
    {
        Loading.Instance.isLoading(false);

        if (GuideManager.NowIndex == 7)
        {
            GuideManager.Instance.showGuide(7, item.transform.Find("ButtonAccept").gameObject, new Vector2(-289f, -109f), new Vector3(-11f, 29f, 0f));
            // This listener runs alongside the UIButtonMessage that already routes ButtonAccept to
            // CloseItem, so one click both closes the panel and notifies the store guide.
            UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += new UIEventListener.VoidDelegate(GuildClick);
        }
        if (GuideManager.NowIndex == 53 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
        {
            GuideManager.Instance.showGuide(53, item.transform.Find("ButtonAccept").gameObject, new Vector2(-289f, -109f), new Vector3(-11f, 29f, 0f));
            UIEventListener.Get(item.transform.Find("ButtonAccept").gameObject).onClick += new UIEventListener.VoidDelegate(GuildClick);
        }

    }
    /// <summary>
    /// Hands guide progress to StoreControl only when that panel exists; otherwise the click is
    /// just logged.
    /// </summary>
    void GuildClick(GameObject t)
    {
        game.log.Log.log("GuildClick   " + t.name);
        if (StoreControl.Instance != null)
        {
            StoreControl.Instance.CheckGuide();
        }
    }

    /// <summary>
    /// Builds the skill panel in one of three layouts chosen from leiXing1 and the three attribute
    /// values shenFa, waiGong and neiGong. Every layout gets the same buttons: ButtonClose and
    /// ButtonTurnoff close, and ButtonGo calls GoWuXue. IsTipsModel is not consulted here.
    /// </summary>
    void ShowJiNeng(int id)
    {
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsWuxue"));

        JiNengData data = JiNengConfigData.getSelf().dataDic[id];

        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(data.pingZhi) + data.name + "[-]";
        if (data.pingZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + data.tuBiao) as Texture2D;
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(data.pingZhi);
        item.transform.Find("Sprite (68)").GetComponent<UISprite>().spriteName = KindUtil.GetJiNengType(data.leiXing1);
        item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(data.pingZhi);
        item.transform.Find("Label2").GetComponent<UILabel>().text = "1级";
        item.transform.Find("Label3").GetComponent<UILabel>().text = data.shenJia.Split(';')[0];
        item.transform.Find("Label4").GetComponent<UILabel>().text = data.zhenQiZhanYong + "";
        item.transform.Find("Label6").GetComponent<UILabel>().text = data.miaoShu;
        // leiXing1 == 4 has no casting requirement, so the requirement label, both attribute
        // labels and the bar are hidden. Label1 shows a "key:value" bonus parsed as in ShowZhenFa.
        if (data.leiXing1 == 4)
        {
            item.transform.Find("Label5").gameObject.SetActive(false);
            item.transform.Find("att1").gameObject.SetActive(false);
            item.transform.Find("att2").gameObject.SetActive(false);
            item.transform.Find("Progress Bar").gameObject.SetActive(false);

            string[] hpStr = data.shuXingJiaCheng.Split(':');
            ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[hpStr[0].ToString()];
            item.transform.Find("Label1").GetComponent<UILabel>().text = sd.show + "+" + (sd.isPer ? System.Convert.ToSingle(hpStr[1].Split(';')[0]) * 100 + "%" : hpStr[1].Split(';')[0]);

        }
        else if (data.shenFa == 10 || data.waiGong == 10 || data.neiGong == 10)
        {
            item.transform.Find("Label5").gameObject.SetActive(true);
            item.transform.Find("att1").gameObject.SetActive(true);
            item.transform.Find("att2").gameObject.SetActive(true);
            item.transform.Find("Progress Bar").gameObject.SetActive(true);
            item.transform.Find("att1").GetComponent<UILabel>().text = GetSkillType(data.leiXing1);
            item.transform.Find("att2").GetComponent<UILabel>().text = "";
            item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + data.leiXing1;
            item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = 1;
            string str = "施展需运用十成" + GetSkillType(data.leiXing1);
            UITools.SetUILabel(item.transform.Find("Label5"), str);
            item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(data.leiXing2) + data.shangHaiXiShu[0];
        }
        else
        {
            item.transform.Find("Label5").gameObject.SetActive(true);
            item.transform.Find("att1").gameObject.SetActive(true);
            item.transform.Find("att2").gameObject.SetActive(true);
            item.transform.Find("Progress Bar").gameObject.SetActive(true);
            string att1 = "";
            string att2 = "";
            // Chooses the two attributes by leiXing1. For example, leiXing1 3 with neiGong 4 and
            // shenFa 6 gives att1 "速度" and att2 "精气", so the bar shows 0.4 and the text is built
            // from GetBigInt(6) and GetBigInt(4). Any leiXing1 outside 1–3 leaves both empty, and
            // the helper defaults then make the sprites "skill_1" and the bar value 1.
            switch (data.leiXing1)
            {
                case 1:
                    {
                        att1 = data.shenFa > 0 ? "速度" : "精气";
                        att2 = "力量";
                    }
                    break;
                case 2:
                    {
                        att1 = data.shenFa > 0 ? "速度" : "精气";
                        if (att1.Equals("精气"))
                        {
                            att2 = "力量";
                        }
                        else
                        {
                            att2 = "精气";
                        }
                    }
                    break;
                case 3: {
                    att1 = "速度";
                    att2 = data.neiGong > 0 ? "精气" : "力量";
                } break;
            }
            item.transform.Find("att1").GetComponent<UILabel>().text = att1;
            item.transform.Find("att2").GetComponent<UILabel>().text = att2;
            // The foreground shows att2 and the background att1, so the filled fraction (att2's
            // value / 10) is att2's share and the rest is att1's.
            item.transform.Find("Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2);
            item.transform.Find("Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1);
            item.transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att2, data);
            string str = "施展需运用" + GetSkillReleaseScale(att1, data) + "成" + att1 + GetSkillReleaseScale(att2, data) + "成" + att2;
            UITools.SetUILabel(item.transform.Find("Label5"), str);
            item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(data.leiXing2) + data.shangHaiXiShu[0];
        }

        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage ubm2 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        ubm2.target = gameObject;
        ubm2.functionName = "CloseItem";

        UIButtonMessage ubm1 = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        ubm1.target = gameObject;
        ubm1.functionName = "GoWuXue";
    }

    /// <summary>
    /// Builds the equipment panel. Static data comes from EquipConfigData through equip.equipId,
    /// while the per-instance values (chushi, chengzhang, smaQuality) come from the award's own
    /// EquipVO2, so two awards of the same equipment can show different numbers.
    /// </summary>
    void ShowZhuangBei(game.model.vo.guanQia.AwardItem ai)
    {
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipEquip"));

        com.game.common.game.model.vo.equip.EquipVO2 equip = ai.equip;

        EquipData eData = EquipConfigData.getSelf().getEquipData(equip.equipId);
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(eData.pinZhi) + eData.name + "[-]";
        if (eData.pinZhi > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        item.transform.Find("Label1").GetComponent<UILabel>().text = "+" + equip.chushi;

        item.transform.Find("Label2").GetComponent<UILabel>().text = "1级";

        UITools.SetUILabel(item.transform.FindChild("FenLei/Label"), EquipControl.GetEquipType(eData.ztype));
        // "-1" marks no bonus attributes and both lines read "无". Otherwise the ';'-separated
        // "key:value" entries are shown, at most two. For "a:0.5;b:30" with only row a isPer,
        // Label3 is "a's show+50%" and Label4 "b's show+30".
        if (eData.shuXingFuJia != "-1")
        {
            string[] shxStr = eData.shuXingFuJia.Split(';');
            ShuXingJianSuoData sd = ShuXingJianSuoConfigData.getSelf().data[shxStr[0].Split(':')[0]];
            DebugForGame.Log("值1:" + shxStr[0].Split(':')[1]);
            item.transform.Find("Label3").GetComponent<UILabel>().text = sd.show + "+" + (sd.isPer ? System.Convert.ToSingle(shxStr[0].Split(':')[1]) * 100 + "%" : shxStr[0].Split(':')[1]);
            if (shxStr.Length == 1)
            {
                item.transform.Find("Label4").GetComponent<UILabel>().text = "无";
            }
            else
            {
                sd = ShuXingJianSuoConfigData.getSelf().data[shxStr[1].Split(':')[0]];
                DebugForGame.Log("值2:" + shxStr[1].Split(':')[1]);
                item.transform.Find("Label4").GetComponent<UILabel>().text = sd.show + "+" + (sd.isPer ? System.Convert.ToSingle(shxStr[1].Split(':')[1]) * 100 + "%" : shxStr[1].Split(':')[1]);
            }
        }
        else
        {
            item.transform.Find("Label3").GetComponent<UILabel>().text = "无";
            item.transform.Find("Label4").GetComponent<UILabel>().text = "无";
        }

        item.transform.Find("Label5").GetComponent<UILabel>().text = "" + eData.desc;

        UITools.SetUISprite3(item.transform.Find("Sprite (zhuangbei015)"), equip.smaQuality);

        item.transform.Find("Label6").GetComponent<UILabel>().text = "初始" + equip.chushi + " 成长" + equip.chengzhang;

        item.transform.Find("Label7").GetComponent<UILabel>().text = "" + eData.shenJia.Split(';')[0];

        // Only the key of shuXingDef (the part before ':') is used, to label the base stat.
        item.transform.Find("Label8").GetComponent<UILabel>().text = ShuXingJianSuoConfigData.getSelf().data[eData.shuXingDef.Split(':')[0]].show + ":";

        DebugForGame.Log("eData.icon:" + eData.icon);
        item.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + eData.icon) as Texture2D;

        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(eData.pinZhi);
        // A suitID other than -1 marks a set item: the "taozhuang" frame replaces the normal
        // quality frame, and the two are kept mutually exclusive.
        if (eData.suitID != -1)
        {
            UITools.SetUISprite6(item.transform.Find("slot1/taozhuang/kuang"), eData.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(true);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else
        {
            item.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(eData.pinZhi);
            item.transform.Find("slot1/taozhuang").gameObject.SetActive(false);
            item.transform.Find("slot1/Sprite (MPXX0039)").gameObject.SetActive(true);
        }


        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage ubm2 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        ubm2.target = gameObject;
        ubm2.functionName = "CloseItem";

        UIButtonMessage ubm1 = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        ubm1.target = gameObject;
        ubm1.functionName = "GoEquip";


        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;


        Loading.Instance.isLoading(true);
        
        // The lambda captures ubm2, so guide step 16 targets this panel's ButtonTurnoff even
        // though it runs 0.2 s later, and it turns the loading indicator back off.
        DelayManager.instance.delayToFunction(0.2f, () =>
        {
            Loading.Instance.isLoading(false);
            if (GuideManager.NowIndex == 16)
            {
                GuideManager.Instance.showGuide(16, ubm2.gameObject, new Vector2(-271.3627f, 98.40044f), new Vector3(0, 0, 0));
            }
        }); 

    }

    /// <summary>
    /// Builds the item panel. Label1 shows how many of this goods id the bag holds, via
    /// KindUtil.GetBagGoodsNum, and only the two close buttons are wired.
    /// </summary>
    void ShowDaoJu(int id)
    {
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsDaoju"));
        GoodsData gd = GoodsConfigData.getSelf().getGoodsData(id);
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(gd.quality) + gd.name + "[-]";
        if (gd.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        item.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetBagGoodsNum(id).ToString();
        item.transform.Find("Label2").GetComponent<UILabel>().text = "" + gd.gaiShu;
        item.transform.Find("Label3").GetComponent<UILabel>().text = "" + gd.description;
        DebugForGame.Log("goods.icon2:" + gd.icon2);
        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + gd.icon2) as Texture2D;

        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(gd.quality);
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(gd.quality);
        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage ubm2 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        ubm2.target = gameObject;
        ubm2.functionName = "CloseItem";
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Builds the soul panel for award types 51 and 52 from the disciple config row of the same id,
    /// using the portrait texture "role/&lt;showId&gt;/&lt;showId&gt;_touxiang".
    /// </summary>
    void ShowHunPo(int id, int num)
    {
        game.log.Log.log("show Hunpo:" + id);
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsRecruitSoul"));
        DiZiData data = DiZiCofigData.getSelf().dataDic[id];
        item.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(data.quality) + data.name + "[-]";
        if (data.quality > 1)
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            item.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }

        item.transform.Find("Label1").GetComponent<UILabel>().text = data.des;

        item.transform.Find("slot/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + data.showId + "/" + data.showId + "_touxiang") as Texture2D;
        item.transform.Find("slot/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualityTexture(data.quality);
        
        // Qualities 5 and 6 show the biaozhi badge with different sprites. A quality above 6 shows
        // the badge but keeps whatever sprite the prefab has.
        if (data.quality>4)
        {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(true);
            if (data.quality == 5)
            {
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (data.quality == 6)
            {
                item.transform.FindChild("slot/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }
        }
        else {
            item.transform.FindChild("slot/biaozhi").gameObject.SetActive(false);
        }

        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName(data.quality);
        Transform obj1 = item.transform.Find("one");
        Transform obj2 = item.transform.Find("two");
        // The count is drawn with digit sprites: num 23 gives GetNum(2) and GetNum(3) in the "two"
        // group, and num 7 uses the single sprite in "one". There are only two digit slots, so at
        // 100 or more num / 10 is passed to GetNum whole.
        if (num >= 10)
        {
            obj1.gameObject.SetActive(false);
            obj2.gameObject.SetActive(true);
            obj2.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num / 10);
            obj2.Find("num2").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num % 10);
        }
        else
        {
            obj1.gameObject.SetActive(true);
            obj2.gameObject.SetActive(false);
            obj1.Find("num1").GetComponent<UISprite>().spriteName = KindUtil.GetNum(num);
        }

        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage ubm2 = item.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        ubm2.target = gameObject;
        ubm2.functionName = "CloseItem";
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;

        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
        }
        else {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Holds the id of the fragment whose panel is open. It is set by ShowCanPian and reset to 0 by
    /// CloseItem.
    /// </summary>
    public int CanpianId = 0;
    /// <summary>
    /// Builds the fragment panel. The source table is picked from the number of characters in
    /// id.ToString(), so 4 digits means formation, 6 means skill and 7 means equipment. For
    /// example, 4100003 has 7 and is looked up as equipment. A negative id also counts its '-'
    /// sign.
    /// </summary>
    void ShowCanPian(int id)
    {
        CanpianId = id;
        item = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsChanpian"));
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        // Collects name, quality, description and hint from whichever table matched, so the widget
        // code below is shared by all three kinds. "pinZhi" is stored as a boxed int and unboxed
        // with (int) below.
        Dictionary dir = new Dictionary();
        string tex = string.Empty;

        switch (id.ToString().Length)
        {
            case 4:
                ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];
                dir["name"] = zhenFa.name;
                dir["pinZhi"] = zhenFa.pinZhi;
                dir["des"] = zhenFa.desc;
                dir["tips"] = "获得该阵法残片数量:";
                tex = "zhenfacanpian1";
                break;
            case 6:
                JiNengData wuXue = JiNengConfigData.getSelf().getWuXueData(id);
                dir["name"] = wuXue.name;
                dir["pinZhi"] = wuXue.pingZhi;
                dir["des"] = wuXue.miaoShu;
                dir["tips"] = "获得该忍术残片数量:";
                tex = "jinengcanpian1";
                break;
            case 7:
                EquipData equip = EquipConfigData.getSelf().getEquipData(id);
                dir["name"] = equip.name;
                dir["pinZhi"] = equip.pinZhi;
                dir["des"] = equip.desc;
                dir["tips"] = "获得该装备残片数量:";
                tex = "zhuangbeicanpian1";
                break;
            default:

                break;
        }

        UITools.SetUILabel3(item.transform.Find("LabelName"), dir["name"] + "残片", (int)dir["pinZhi"]);
        item.transform.Find("Label1").GetComponent<UILabel>().text = dir["des"].ToString();
        item.transform.Find("Label2").GetComponent<UILabel>().text = dir["tips"].ToString();
        UITools.SetUITexture(item.transform.Find("slot/Texture"), "Icons/icon/" + tex);
        UITools.SetUISprite(item.transform.Find("slot/Sprite (MPXX0039)"), (int)dir["pinZhi"]);
        item.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = "" + KindUtil.getQualitySpriteName((int)dir["pinZhi"]);
        // The fragment count is drawn as GetNum(1) whatever the award's num field holds.
        item.transform.Find("Sprite (32)").GetComponent<UISprite>().spriteName = KindUtil.GetNum(1);
        UIButtonMessage ubm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        ubm.target = gameObject;
        ubm.functionName = "CloseItem";

        UIButtonMessage close1 = item.transform.Find("ButtonAccept").gameObject.AddComponent<UIButtonMessage>();
        close1.target = gameObject;
        close1.functionName = "CloseItem";
        UIButtonMessage ubm1 = item.transform.Find("ButtonGo").gameObject.AddComponent<UIButtonMessage>();
        ubm1.target = gameObject;
        ubm1.functionName = "GoLveduo";
        // In tips mode, ButtonAccept and ButtonGo are hidden and ButtonGuanbi becomes the only
        // close route. Otherwise ButtonGuanbi is hidden, and ButtonGo leads to GoLveduo.
        if (IsTipsModel)
        {
            item.transform.Find("Sprite (xiaoguan37)").gameObject.SetActive(false);
            close1.gameObject.SetActive(false);
            ubm1.gameObject.SetActive(false);
            UIButtonMessage close2 = item.transform.Find("ButtonGuanbi").gameObject.AddComponent<UIButtonMessage>();
            close2.target = gameObject;
            close2.functionName = "CloseItem";
            close2.gameObject.SetActive(true);
        }
        else
        {
            close1.gameObject.SetActive(true);
            ubm1.gameObject.SetActive(true);
            item.transform.Find("ButtonGuanbi").gameObject.SetActive(false);
        }
        // Guide step 44 fires only for the exact stage values in GuanKaData and fragment 4100003,
        // when no guide is currently showing and DataManager.GetGuild("44") is 0. It then posts
        // GUIDE_SET with index 44 through the network facade.
        if (GuanKaData != null)
        {
            if ((int)GuanKaData["big"] == 5 && (int)GuanKaData["small"] == 10035 && (int)GuanKaData["type"] == 1 && id == 4100003)
            {
                if (!GuideManager.isShow)
                {
                    if (DataManager.GetGuild("44") == 0)
                    {
                        GameObject jbbtn = item.transform.Find("ButtonGo").gameObject;
                        GuideManager.Instance.showGuide(44, jbbtn, new Vector2(250.56f, 29.20236f), Vector3.zero);
                        Dictionary dirsend = new Dictionary();
                        dirsend["index"] = 44;
                        IFacade rf_facade = Facade.GetInstance(GameFacade.NET_FACADE);
                        rf_facade.SendNotification("GUIDE_SET", dirsend);
                    }
                }
            }
        }
    }

    #region public method
    /// <summary>
    /// Maps the attribute codes 1, 2 and 3 to their labels. Any other code yields an empty string.
    /// </summary>
    static string GetSkillType(int type)
    {
        string str = string.Empty;
        switch (type)
        {
            case 1:
                str = "力量";
                break;
            case 2:
                str = "精气";
                break;
            case 3:
                str = "速度";
                break;
        }

        return str;
    }

    static Dictionary<string, int> rl;
    static Dictionary<string, int> rm;
    static Dictionary<string, int> rn;
    /// <summary>
    /// Inverse of the int overload. Unknown text, including the empty string, maps to 1, which is
    /// why an unmatched skill layout still gets "skill_1" sprites.
    /// </summary>
    static int GetSkillType(string typeStr)
    {
        int type = 1;
        switch (typeStr)
        {
            case "力量":
                type = 1;
                break;
            case "精气":
                type = 2;
                break;
            case "速度":
                type = 3;
                break;
        }
        return type;
    }

    /// <summary>
    /// Turns an attribute's requirement into a slider fraction by dividing by 10, e.g. waiGong 7
    /// gives 0.7 for "力量". Unknown text returns 1, a full bar.
    /// </summary>
    static float GetSkillReleaseItem(string typeStr, JiNengData jnd)
    {
        float type = 1;
        switch (typeStr)
        {
            case "力量":
                type = jnd.waiGong / 10f;
                break;
            case "精气":
                type = jnd.neiGong / 10f;
                break;
            case "速度":
                type = jnd.shenFa / 10f;
                break;
        }
        return type;
    }

    /// <summary>
    /// Formats the matching attribute value through UITools.GetBigInt for the "施展需运用…成" text.
    /// Unknown text yields an empty string.
    /// </summary>
    static string GetSkillReleaseScale(string typeStr, JiNengData jnd)
    {
        string str = string.Empty;
        switch (typeStr)
        {
            case "力量":
                str = UITools.GetBigInt(jnd.waiGong);
                break;
            case "精气":
                str = UITools.GetBigInt(jnd.neiGong);
                break;
            case "速度":
                str = UITools.GetBigInt(jnd.shenFa);
                break;
        }
        return str;
    }
    #endregion
}
