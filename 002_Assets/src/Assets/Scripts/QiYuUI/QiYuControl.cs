/*
 * Drives a tabbed activity window: a row of slots is built from a key-to-data map, each key maps
 * to the name of a child panel, and clicking a slot shows that panel and asks for its content.
 * InitAndData (or InitData) sets the shared static Instance, refreshes the two currency labels and
 * calls upDateList. upDateList creates one slot per data key that the key-to-panel map knows,
 * orders slots by weight descending, picks a default selection and scrolls to it. ChangeUI gates
 * some tabs by player level, swaps the visible panel and calls updatePane, which sends an Init
 * notification through the net facade or initialises the panel directly. Replies come back through
 * CallBack, which dispatches on the enum stored under "type" and passes the data to the matching
 * panel's component; defaultGameObj and selectKey hold the current selection across these calls.
 */
using System;
using UnityEngine;
using game.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using System.Collections.Generic;
using game.util;
using game.log;

/// <summary>
/// 旗域
/// dic 配置了 传入key 显示的ui 资源名 
/// 1 旗域在界面启动时对dic进行赋值 给出要显示的 ui资源名
/// 2 upDateList 时 遍历data(传入的用于显示红点数据的) 中的key 在dic中没有找到对应key 的跳过
/// 3 upDateList 结束后 SetClip()
/// </summary>
public class QiYuControl : GUIControl
{
    /// <summary>
    /// Entry point that receives the slot data: d must hold a Dictionary&lt;string, QiYuItem&gt;
    /// under "data", or the cast throws. The key-to-panel map is filled first because upDateList
    /// looks up every data key in it. Instance is set here so other code can reach this control
    /// through QiYuControl.Instance.
    /// </summary>
    public void InitAndData(game.util.Dictionary d)
    {
        if (dic == null)
        {
            // Start is a Unity message; calling it directly makes sure the map exists even if this
            // runs before Unity has called it. Start checks for null itself, so a later call
            // leaves the map as it is.
            Start();
        }
        data = (Dictionary<string, QiYuItem>)d["data"];
        game.log.Log.log("data:"+data.Count);
        qiYu = this;
        uPDateTheMoney();
        upDateList();
    }
    /// <summary>
    /// Returns the control that most recently ran InitAndData or InitData; it is null until one of
    /// them runs.
    /// </summary>
    public static QiYuControl Instance
    {
        get { return qiYu; }

    }
    private static QiYuControl qiYu;
    /// <summary>
    /// Key, such as "qy_food", of the tab last chosen in ChangeUI. CallBack indexes dic with it, so
    /// it must be a key of dic by the time a reply arrives.
    /// </summary>
    private string selectKey = string.Empty;
    private string firstTabName = string.Empty;

    /// <summary>
    /// 各个ui和key值的对应关系
    /// </summary>
    private Dictionary<string, string> dic;
    /// <summary>
    /// key对应的红点数据
    /// </summary>
    private Dictionary<string, QiYuItem> data;
  
	/// <summary>
	/// Fills the key-to-panel map once. Each value must equal the name of a child object under this
	/// control, because ChangeUI and CallBack find panels by that name. A key missing here never
	/// gets a slot, even when data contains it. Dictionary.Add throws on a repeated key, which the
	/// null check prevents on repeat calls.
	/// </summary>
	private void Start ()
	{

        if (dic == null)
        {
            dic = new Dictionary<string, string>();
            dic.Add("qy_upLevel", "UpgradeAwardUI");
            dic.Add("qy_food", "MeishiUI");
            dic.Add("qy_protect", "BaohuUI");
            dic.Add("qy_signUp", "QiandaoUI");
            dic.Add("qy_bloodWar", "MojiaoUI");
            dic.Add("qy_teacher", "DirectionUI");
            dic.Add("qy_zhaoxian", "ZhaoXianUI");
            dic.Add("qy_chongzhi", "ChongZhiGiftUI");
            dic.Add("qy_dashe", "DasheUI");
            dic.Add("qy_bubai", "BuBaiShenHuaUI");
            dic.Add("qy_choujiang", "ChoujiangUI");
        }

	}

    /// <summary>
    /// Same refresh as InitAndData but reuses the stored data map; data and dic must already be
    /// set, since upDateList iterates data and looks each key up in dic.
    /// </summary>
    protected override void InitData()
    {

        qiYu = this;
        uPDateTheMoney();  
      
        upDateList();

    }




    /// <summary>
    /// v must contain at least one element because v[0] is read.
    /// </summary>
    public override void UpdateData(params object[] v)
    {

        if (v[0] is string)
        {

        }
    }

    /// <summary>
    /// 更新当前顶部货币 
    /// </summary>
    public void uPDateTheMoney()
    {

        // Player info is fetched on each call, so the labels show the latest money and yuanBao;
        // this runs again before each tab switch and each reply.
        var hero = KindUtil.GetHeroInfo();
        transform.Find("LabelNum1").GetComponent<UILabel>().text = hero.money + "";
        transform.Find("LabelNum2").GetComponent<UILabel>().text = hero.yuanBao + "";
    }


    /// <summary>
    /// 创建 list 
    /// </summary>
    private void upDateList()
    {
        // One prefab is loaded and cloned per slot; every slot is placed under the grid inside the
        // draggable panel.
        GameObject listItem = (UnityEngine.GameObject)Resources.Load("UI/element/QiYuSlot");
        Transform cellTransform = base.transform.FindChild("DraggablePanel/UIGrid");
        // Enumeration order only sets the order of creation; the order on screen is set later by
        // the weight sort.
        foreach (string s in data.Keys)
        {
            Debug.LogError(">>>>>>>>>key" + s);
            // Keys with no panel in dic are skipped, so data may hold entries this window does not
            // show.
            if (!dic.ContainsKey(s))
            {
                continue;
            }
            Transform parent = ((GameObject)GameObject.Instantiate(listItem)).transform;
            
            parent.parent = cellTransform;
            parent.localPosition = Vector3.zero;
            parent.localScale = Vector3.one;
            // The slot is named after its panel; ChangeUI finds the panel with the same name, and
            // the guide checks below compare against it.
            parent.name = dic[s];
            // GameProperty carries the key and its QiYuItem. The sort, the default pick, ChangeUI
            // and SetClip all read these two entries back, so both must be present.
            Dictionary d = new Dictionary();
            d["key"] = s;
            d["data"] = data[s];
            parent.GetComponent<GUIItem>().GameProperty = d;
            
            // The icon path is built from the key: "qy_food" loads "Icons/icon/qy_food".
            UITools.SetUITexture(parent.FindChild("Texture"), "Icons/icon/" + s);

            parent.FindChild("Texture").localScale = new Vector3(88, 88, 0);

            // The title is set only when the config has an entry for this key; otherwise the
            // prefab's text stays.
            if (QiYuPaiXuConfigData.getSelf().data != null && QiYuPaiXuConfigData.getSelf().data.ContainsKey(s))
            {
                UITools.SetUILabel(parent.FindChild("Label"), QiYuPaiXuConfigData.getSelf().data[s].name);
            }

            // The button message is delivered to this control's game object rather than to the
            // slot itself.
            parent.GetComponent<UIButtonMessage>().target = base.gameObject;          
            // Every new slot starts without the highlight; ChangeUI turns it on for the chosen
            // slot.
            parent.FindChild("Sprite (QYselect)").gameObject.SetActive(false);        
         
            //jiaobiao
            CheckJiaoBiao(s, parent);

            //adaptor 新手引导
            if (TipsGuideControl.SpecialFlagForVIPAward) 
            {
                // While the guide flag is set, the upgrade-award slot is selected as soon as it is
                // created. The guide callback is set to null after one call, so it fires once even
                // if the list is built again.
                if (parent.name == "UpgradeAwardUI")
                {

                    if (TipsGuideControl.SpecialCallBackForVIPAward != null)
                    {
                        TipsGuideControl.SpecialCallBackForVIPAward();
                        TipsGuideControl.SpecialCallBackForVIPAward = null;
                    }
                    ChangeUI(parent.gameObject);
                    

                }
            }
            else
            {
                // Otherwise a panel name requested through MainUICtroler.QiYuUIItemStr is opened
                // when its slot appears; the request is cleared first, so it is used once.
                if (string.IsNullOrEmpty(MainUICtroler.instance.QiYuUIItemStr) == false)
                {
                    if (parent.name == MainUICtroler.instance.QiYuUIItemStr) {
                        MainUICtroler.instance.QiYuUIItemStr = string.Empty;
                        ChangeUI(parent.gameObject);
                    }
                    
                }
               
            }

        }
        // The grid orders its children with the sort method (weight descending) when it next
        // repositions.
        cellTransform.GetComponent<UIGrid>().sortByCustom = sort;
        cellTransform.GetComponent<UIGrid>().repositionNow = true;

        //创建完毕之后处理 当前显示各种需求的 按钮  
        if (defaultGameObj == null)
        {

            // With nothing selected yet, the highest-weight slot becomes the default and is
            // opened. defaultGameObj is set before ChangeUI runs, so ChangeUI first hides this
            // same slot's highlight and panel and then shows them again.
            SetdefaultGameObj();
            if (defaultGameObj != null)
            {
                ChangeUI(defaultGameObj);
            }
        }

        if (defaultGameObj != null)
        {
            // Scrolls to the selected slot; SetClip reads its key, so it runs only when a
            // selection exists.
            SetClip();
        }

        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            // The callback is not cleared here, so it runs on every list build while it is set.
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }

    }
    /// <summary>
    /// 检查几个 页面的小红点 是否显示
    /// </summary>
    /// <param name="key"></param>
    /// <param name="trans"></param>
    public void CheckJiaoBiao(string key,Transform trans)
    {
        if (MainUICtroler.instance.JiaoBIaoData != null)
        {
            switch (key)
            {
                case "qy_food":
                    for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                    {
                        // The first entry with the matching id decides; the break means any later
                        // entry with the same id is ignored.
                        if (MainUICtroler.instance.JiaoBIaoData[i].id == 2001)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;
                case "qy_signUp":
                    for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                    {
                        if (MainUICtroler.instance.JiaoBIaoData[i].id == 2002)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;
                case "qy_protect":
                    for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                    {
                        if (MainUICtroler.instance.JiaoBIaoData[i].id == 2003)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;
                case "qy_upLevel":
                    for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                    {
                        if (MainUICtroler.instance.JiaoBIaoData[i].id == 2004)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;
                case "qy_zhaoxian":
                    for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                    {
                        if (MainUICtroler.instance.JiaoBIaoData[i].id == 2005)
                        {
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(true);
                            }
                            else
                            {
                                trans.Find("Sprite (duigou)").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                    break;

            }
        }
       
    }
    /// <summary>
    /// 根据不同的选择显示不同 界面  
    /// </summary>
    /// <param name="gameObj"></param>
    protected override void ChangeUI(GameObject gameObj)
    {

        uPDateTheMoney();
        GUIItem item = gameObj.GetComponent<GUIItem>();
        // A slot without GUIItem or GameProperty is ignored.
        if (item != null && item.GameProperty != null && selectKey != item.GameProperty.ToString())
        {
            game.util.Dictionary d = (game.util.Dictionary)item.GameProperty;
            // selectKey is updated before the level checks below, so a refused tab still replaces
            // it while the previous panel stays on screen.
            selectKey = d["key"].ToString();
            Debug.LogError(selectKey + "<<<<<<<<<<<<<<");

            // Level gates: four tabs compare the player's campLv with a limit fetched by id from
            // ClientSpecialLimintCenter. Below the limit a message is shown and the switch stops.
            // For example, with a limit of 30 and campLv 29, qy_dashe is refused.
            if (selectKey == "qy_dashe" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(307))
            {
                SystemInfoControl.Instance.ShowInfo("小于"+ ClientSpecialLimintCenter.getSelf().getLevelLimit(307) + "级，不能进入大蛇副本哦");
                return;
            }
            if (selectKey == "qy_signUp" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(301))
            {
                SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(301) + "级，不能签到哦");
                return;
            }
            if (selectKey == "qy_protect" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(304))
            {
                SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(304) + "级，不能进入哦");
                return;
            }
            if (selectKey == "qy_bubai" && KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(312))
            {
                SystemInfoControl.Instance.ShowInfo("小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(312) + "级，不能进入哦");
                return;
            }
            

            // The previous slot loses its highlight and its panel is hidden, so only one panel is
            // visible at a time.
            if (defaultGameObj != null)
            {
                defaultGameObj.transform.FindChild("Sprite (QYselect)").gameObject.SetActive(false);
                transform.FindChild(defaultGameObj.name).gameObject.SetActive(false);
            }
            defaultGameObj = gameObj;
            defaultGameObj.transform.FindChild("Sprite (QYselect)").gameObject.SetActive(true);
            // The panel is a direct child whose name equals the slot name, which is the value
            // taken from dic.
            base.transform.FindChild(defaultGameObj.name).gameObject.SetActive(true);
            // The currency labels and their two sprites are switched on for every tab.
            transform.Find("LabelNum1").gameObject.SetActive(true);
            transform.Find("LabelNum2").gameObject.SetActive(true);
            transform.Find("Sprite (24)").gameObject.SetActive(true);
            transform.Find("Sprite (25)").gameObject.SetActive(true);
            
            Log.log(defaultGameObj.name + "  is show");
            // Content is requested only after the panel has been made visible.
            updatePane(defaultGameObj.name, item.GameProperty);
        }
    }

    /// <summary>
    /// 当前页面 刷新信息
    /// </summary>
    public void UpdateNowPaneInfo()
    {
        // Reloads MojiaoUI only while it exists and is active; other panels are not refreshed
        // here.
        if (transform.FindChild("MojiaoUI") != null)
        {
            if (transform.FindChild("MojiaoUI").gameObject.activeSelf)
            {
                transform.FindChild("MojiaoUI").GetComponent<YongChuangPanel>().InitData();
            }
                
        }
    }


    /// <summary>
    /// 改变ui 界面显示
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    public void updatePane(string key, object obj)
    {

        // Starts loading content for the panel named key. Most panels send an Init request through
        // the net facade under their own notification name, and the reply comes back through
        // CallBack, which activates and fills the panel. MojiaoUI and ZhaoXianUI are initialised
        // directly on their child objects. Unknown names do nothing.
        switch (key)
        {
            case "UpgradeAwardUI":
                game.util.Dictionary d = new game.util.Dictionary();
                d["type"] = QyLevelUpType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_LEVELUP", d);
                break;
            case "MeishiUI":
                game.util.Dictionary d2 = new game.util.Dictionary();
                d2["type"] = QyEatNoodleType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_EATNOODLE", d2);
                break;
            case "BaohuUI":
                game.util.Dictionary d3 = new game.util.Dictionary();
                d3["type"] = QyProtectType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_PROTECT", d3);
                break;
            case "QiandaoUI":
                game.util.Dictionary d4 = new game.util.Dictionary();
                d4["type"] = QySignInType.Init;
                Debug.LogError("打开每日签到");
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_SIGNIN", d4);
                break;
            case "MojiaoUI":
                
                    
                transform.FindChild("MojiaoUI").gameObject.GetComponent<YongChuangPanel>().InitData();
                    
                
                break;
            case "ZhaoXianUI":
                // With DontRequireReceiver, nothing happens if no component on that object has an
                // InitData method.
                transform.FindChild("ZhaoXianUI").gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
                break;
            case "ChongZhiGiftUI":
                game.util.Dictionary d5 = new game.util.Dictionary();
                d5["type"] = QyGiftType.Init;
                // This request also carries its tab key under "id".
                d5["id"] = "qy_chongzhi";
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT", d5);
                break;
            case "DasheUI":
                game.util.Dictionary d6 = new game.util.Dictionary();
                d6["type"] = QyDasheType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", d6);
                break;
            case "BuBaiShenHuaUI":
                game.util.Dictionary d7 = new game.util.Dictionary();
                d7["type"] = QyBuBaiType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", d7);
                break;
            case "ChoujiangUI":
                game.util.Dictionary d8 = new game.util.Dictionary();
                d8["type"] = QyChouJiangType.Init;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_CHOUJIANG", d8);
                break;
        }
    }


    /// <summary>
    /// 返回值
    /// </summary>
    /// <param name="d"></param>
    public void CallBack(game.util.Dictionary d)
    {
        // Handles replies for the panels. The branch is chosen first by the runtime type of
        // d["type"], then by its value. Init replies activate the panel before passing the data;
        // later replies expect the panel to be set up already.
        uPDateTheMoney();
        // dic[selectKey] throws if selectKey is not a key of dic, such as its initial empty value,
        // so a tab must have been chosen through ChangeUI before any reply arrives.
        Log.log(selectKey+"    dic[selectKey]:"+dic[selectKey]);
        if (d["type"] is QyEatNoodleType) //吃饭
        {
            // The boxed enum is unboxed to int and cast back to this branch's enum type.
            QyEatNoodleType type = (QyEatNoodleType)(int)d["type"];
            switch (type)
            {
                case QyEatNoodleType.Init:
                    transform.FindChild("MeishiUI").gameObject.SetActive(true);                    
                    transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().InitData(d);
                    break;
                case QyEatNoodleType.Select:
                    transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().InitData(d);
                    break;
                case QyEatNoodleType.Frush:
                    transform.FindChild("MeishiUI").gameObject.GetComponent<JustInTimeEatNoodle>().Frush((EatNodleData)d["data"]);
                    break;
            }
        }
        else if (d["type"] is QyLevelUpType) //升级奖励
        {
            QyLevelUpType type = (QyLevelUpType)(int)d["type"];
            switch (type)
            {
                case QyLevelUpType.Init:
                    transform.FindChild("UpgradeAwardUI").gameObject.SetActive(true);     
                    transform.FindChild("UpgradeAwardUI").gameObject.GetComponent<UpLvlAward>().InitData(d);
                    break;
                case QyLevelUpType.HandleAward:
                    transform.FindChild("UpgradeAwardUI").gameObject.GetComponent<UpLvlAward>().GetAwardCallBack(d);
                    break;
                case QyLevelUpType.Brocast: //广播
                    Debug.LogError("收到 等级奖励广播++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                    // Broadcasts reach UpLvlAward only when its static instance exists.
                    if (UpLvlAward.instace != null)
                    {
                        UpLvlAward.instace.LVUPBroacast(d);
                    }
                    break;
            }
        }
        else if (d["type"] is QySignInType)//每日签到
        {
            QySignInType type = (QySignInType)(int)d["type"];
            switch (type)
            {
                case QySignInType.Init:
                    transform.FindChild("QiandaoUI").gameObject.SetActive(true);     
                    transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().InitData(d);
                    break;
                case QySignInType.HandleAward:
                    SystemInfoControl.Instance.ShowInfo("领取成功！");
                    transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().InitData(d);
                    break;
                case QySignInType.Brocast:
                    // Sign-in broadcasts are applied only while the sign-in panel is visible.
                    if (transform.FindChild("QiandaoUI").gameObject.activeSelf)
                    {
                        transform.FindChild("QiandaoUI").gameObject.GetComponent<QianDaoPanel>().SignInfoBrocast(d);
                    }
                    break;
            }
        }
        else if (d["type"] is QyProtectType)//保护
        {
            QyProtectType type = (QyProtectType)(int)d["type"];
            switch (type)
            {
                case QyProtectType.Init:
                    transform.FindChild("BaohuUI").gameObject.SetActive(true);     
                    transform.FindChild("BaohuUI").gameObject.GetComponent<ProtectGrandmaPanel>().InitData(d);
                    break;
                case QyProtectType.ChangePane:
                    transform.FindChild("BaohuUI").gameObject.GetComponent<ProtectGrandmaPanel>().InitData(d);
                    break;
            }
        }
        else if (d["type"] is QyGiftType)
        {
            QyGiftType type = (QyGiftType)(int)d["type"];   
            switch (type)
            {
                case QyGiftType.Init:
                    transform.FindChild("ChongZhiGiftUI").gameObject.SetActive(true);     
                    transform.FindChild("ChongZhiGiftUI").gameObject.GetComponent<ChongZhiGiftPanel>().InitData(d);
                    break;
                case QyGiftType.GetAward:
                    SystemInfoControl.Instance.ShowInfo("领取成功！");
                    transform.FindChild("ChongZhiGiftUI").gameObject.GetComponent<ChongZhiGiftPanel>().SetBtn(d);
                    break;
                case QyGiftType.RankData:
                    Debug.LogError("得到 排行榜数据");
                    // Rank data opens a popup and leaves the panel alone; d is passed as is.
                    TanChuKuangControl.Instance.Show(TanChuKuangType.PaiHangBang, (Dictionary)d);
                    break;
            }
        }
        else if (d["type"] is QyDasheType)//大蛇
        {
            QyDasheType type = (QyDasheType)(int)d["type"];
            switch (type)
            {
                case QyDasheType.Init:
                    Debug.LogError("返回大蛇数据");
                    transform.FindChild("DasheUI").gameObject.SetActive(true);     
                    transform.FindChild("DasheUI").gameObject.GetComponent<DashePanel>().Init(d);
                    break;
                case QyDasheType.Fresh:
                    Debug.LogError("刷新大蛇数据");
                    transform.FindChild("DasheUI").gameObject.GetComponent<DashePanel>().Init(d);
                    break;
            }
        }
        else if (d["type"] is QyChouJiangType)//抽奖
        {
            QyChouJiangType type = (QyChouJiangType)(int)d["type"];
            switch (type)
            {
                case QyChouJiangType.Init:
                    Debug.LogError("返回抽奖");
                    transform.FindChild("ChoujiangUI").gameObject.SetActive(true);     
                    transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().OpenThePanel((ChouJiangOpenResponseInfo)d["data"]);
                    break;
                case QyChouJiangType.Free:
                    Debug.LogError("刷新免费抽奖数据");
                    transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().FreeCallback((FreeChoujiangResponseInfo)d["data"]);
                    break;
                case QyChouJiangType.One:
                    Debug.LogError("刷新一次抽奖数据");
                    transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().OneTimeCallback((OneChoujiangResponseInfo)d["data"]);
                    break;
                case QyChouJiangType.Ten:
                    Debug.LogError("刷新10次抽奖数据");
                    transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().TenTimeCallback((TenChoujiangResponseInfo)d["data"]);
                    break;
                case QyChouJiangType.Broadcast:
                    Debug.LogError("刷新广播抽奖数据");
                    transform.FindChild("ChoujiangUI").gameObject.GetComponent<ChoujiangPanel>().BrocastCallback((ChouJiangBrocast)d["data"]);
                    break;
            }
        }
        else if (d["type"] is QyBuBaiType)//不败神话
        {
            QyBuBaiType type = (QyBuBaiType)(int)d["type"];
            switch (type)
            {
                case QyBuBaiType.Init:
                    transform.FindChild("BuBaiShenHuaUI").gameObject.SetActive(true);     
                    transform.FindChild("BuBaiShenHuaUI").gameObject.GetComponent<BubaiShenhuaPanel>().InitData(d);
                    break;
                case QyBuBaiType.RankData:
                    TanChuKuangControl.Instance.Show(TanChuKuangType.BubaiPaihang, (Dictionary)d);
                    break;
                case QyBuBaiType.EnterScene://进入战场
                    // Entering battle opens BubaiBattleUI with the reply data.
                    GUIManage.Instance.RequestFirstUI2("BubaiBattleUI", d);
                    break;
                case QyBuBaiType.BroadRefreshInfo:
                    if (BubaiShenhuaUI.Instance != null)
                    {
                        // When the UI's delay flag is set, the flag is cleared and this one update
                        // is put off by one second through DelayManager; later updates run at once
                        // until the flag is set again. The delayed call reads
                        // BubaiShenhuaUI.Instance when it fires.
                        if (BubaiShenhuaUI.Instance.delay)
                        {
                            BubaiShenhuaUI.Instance.delay = false;
                            DelayManager.instance.delayToFunction(1f, delegate()
                            {
                                BubaiShenhuaUI.Instance.UpdateData(d);
                            });
                        }
                        else
                        {
                            BubaiShenhuaUI.Instance.UpdateData(d);
                        }
                    }
                    break;
                case QyBuBaiType.HandleEncourage:
                    // The message depends on BubaiShenhuaUI.Instance.type: 1 and 2 each have a
                    // text, and other values show nothing.
                    if (BubaiShenhuaUI.Instance.type == 1)
                    {
                        SystemInfoControl.Instance.ShowInfo("鼓舞成功,全属性+5.0%");
                    }
                    else if (BubaiShenhuaUI.Instance.type == 2)
                    {
                        SystemInfoControl.Instance.ShowInfo("鼓舞成功,全属性达到50.0%");
                    }
                    break;
                case QyBuBaiType.HandleResurgence:
                    SystemInfoControl.Instance.ShowInfo("复活成功,全属性+5.0%");
                    break;
                case QyBuBaiType.BroadEnAndReInfo:
                    if (BubaiShenhuaUI.Instance != null)
                    {
                        BubaiShenhuaUI.Instance.UpdatePaiming(d);
                    }
                    break;
                case QyBuBaiType.BroadRankInfo:
                    if (BubaiShenhuaUI.Instance != null)
                    {
                        BubaiShenhuaUI.Instance.UpdatePaiming(d);
                    }
                    break;
                case QyBuBaiType.BroadLianShaInfo:
                    if (BubaiShenhuaUI.Instance != null)
                    {
                        BubaiShenhuaUI.Instance.othersfight(d);
                    }
                    break;
                case QyBuBaiType.ResultData:
                    if (BubaiShenhuaUI.Instance != null)
                    {
                        // Records whether the battle UI was visible before it is closed. The
                        // result UI is opened either way, but is hidden again if the battle UI was
                        // not visible.
                        bool show = true;
                        if (!(BubaiShenhuaUI.Instance).gameObject.activeSelf)
                        {
                            show = false;
                        }  
                        GameObject ui = GUIManage.Instance.RequestFirstUI2("BubaiResultUI", d);
                        GUIManage.Instance.CloseRequestUI(BubaiShenhuaUI.Instance.gameObject);
                        if (!show)
                        {
                            ui.SetActive(false);
                        }
                    }
                    else if (BubaiShenhuaPanel.Instance.gameObject.activeSelf)
                    {
                        // Without a battle UI, the result is shown only when BubaiShenhuaPanel is
                        // active.
                        GUIManage.Instance.RequestFirstUI2("BubaiResultUI", d);
                    }                    
                    break;
            }
        }
    }

    

    #region 方法    
    protected override void Close()
    {
        // Closing the window clears the current UI and returns to the main UI.
        GUIManage.Instance.ClearNowShowUI();
        GUIManage.Instance.showMainUI();
    }

    #region 排序相关
 
    /// <summary>
    /// 排序list里每个item 的位置 排序 需要从生成的list里获得排序后的 list 给UIGrid factory排序
    /// </summary>
    /// <param name="tranforms"></param>
    /// <returns></returns>
    private List<Transform> sort(ref List<Transform> tranforms)
    {
        // Sorts the grid's list in place and returns that same list, matching the delegate
        // assigned to sortByCustom.
        tranforms.Sort(SortByWeight);
        return tranforms;
    }

    /// <summary>
    /// Compares b's weight with a's, which gives descending order: weights 3, 9, 5 come out as 9,
    /// 5, 3. Both transforms must carry the GameProperty set in upDateList, or the casts throw.
    /// </summary>
    private int SortByWeight(Transform a, Transform b)
    {
        game.util.Dictionary pA = (game.util.Dictionary)a.GetComponent<GUIItem>().GameProperty;
        int wieghtA = ((QiYuItem)pA["data"]).weight;
        game.util.Dictionary pB = (game.util.Dictionary)b.GetComponent<GUIItem>().GameProperty;
        int wieghtB =((QiYuItem)pB["data"]).weight;
        return wieghtB.CompareTo(wieghtA);

    }

    /// <summary>
    /// Picks the grid child with the highest weight, reading children in hierarchy order. While
    /// defaultGameObj is null the first child is taken; after that, a child wins only with a
    /// strictly greater weight, so ties keep the earlier child. Weights 4, 7, 7 select the second
    /// child. An empty grid leaves defaultGameObj null.
    /// </summary>
    private void SetdefaultGameObj()
    {
        int weight = 0;
        Transform cellTransform = base.transform.FindChild("DraggablePanel/UIGrid");
        for (int i = 0; i < cellTransform.childCount; ++i)
        {
            Transform item = cellTransform.GetChild(i);
            game.util.Dictionary p = (game.util.Dictionary)item.GetComponent<GUIItem>().GameProperty;
            int wieght = ((QiYuItem)p["data"]).weight;
            if (defaultGameObj == null || wieght > weight)
            {
                weight = wieght;
                defaultGameObj = item.gameObject;
            }

        }

    }

    /// <summary>
    /// Scrolls the clipped panel so that the selected slot is in view.
    /// </summary>
    private void SetClip()
    {
        List<Transform> l = new List<Transform>();
        int index = 0;
        Transform cellTransform = base.transform.FindChild("DraggablePanel/UIGrid");
        game.util.Dictionary pp = (game.util.Dictionary)defaultGameObj.transform.GetComponent<GUIItem>().GameProperty;
        // This local selectKey is read from the selected slot and hides the field with the same
        // name.
        string selectKey = (string)pp["key"];
        for (int i = 0; i < cellTransform.childCount; ++i)
        {
            Transform cell = cellTransform.GetChild(i);
            l.Add(cell);
        }
        // Same descending-weight order as SortByWeight, so an index here is the slot's position in
        // the order the grid lays slots out in.
        l.Sort(delegate(Transform a, Transform b)
        {
            game.util.Dictionary pA = (game.util.Dictionary)a.GetComponent<GUIItem>().GameProperty;
            int wieghtA = ((QiYuItem)pA["data"]).weight;
            game.util.Dictionary pB = (game.util.Dictionary)b.GetComponent<GUIItem>().GameProperty;
            int wieghtB = ((QiYuItem)pB["data"]).weight;
            return wieghtB.CompareTo(wieghtA);
        });
        for (int i = 0; i < l.Count; i++)
        {
            game.util.Dictionary p = (game.util.Dictionary)l[i].GetComponent<GUIItem>().GameProperty;
            // If the key is not found, index stays 0 and nothing scrolls.
            if (selectKey == (string)p["key"])
            {
                index = i;
                break;
            }
        }
        // Slots at positions 0 to 5 need no scrolling. From position 6 on, the panel moves left by
        // index cell widths and its clip range moves right by the same amount, so the clip stays
        // over the moved content. Index 7 with cellWidth 100 shifts the position x by -700 and the
        // clip x by +700.
        if (index > 5)
        {
            UIGrid grid = cellTransform.GetComponent<UIGrid>();
            UIPanel pan = cellTransform.parent.GetComponent<UIPanel>();
            Vector3 localP = cellTransform.parent.localPosition;
            Vector4 clip = pan.clipRange;

            cellTransform.parent.localPosition = new Vector3(localP.x - index * grid.cellWidth, localP.y, localP.z);
            pan.clipRange = new Vector4(clip.x + index * grid.cellWidth, clip.y, clip.z, clip.w);
        }

    }

    #endregion


    #endregion
}

#region datent
/// <summary>
/// 红点数据
/// </summary>
public partial class QiYuItem //旗域 额外信息 class
{
    /// <summary>
    /// 需要提示个数
    /// </summary>
    public int count { get; set; }
}
#endregion
