/*
 * Runs a three-tab shop window for recruiting, gifts and store goods as a GUIControl. On open it
 * shows one panel and asks NetFacade for that panel's data. UpdateData receives the reply, caches
 * it in R_List, G_List or S_List, and builds that panel's rows once. Row buttons target this
 * object through UIButtonMessage, and the GameObject handlers here send buy or recruit requests. A
 * purchase's name, id and total are cached across the network round trip and consumed by
 * storeUpdata or giftsUpdata. Recruit timers count down once per second through InvokeRepeating of
 * updateTime, and RecruitUpdata hides the window while an effect plays until onPlayOver shows the
 * reward.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using System;
using System.Collections.Generic;

using game;
using game.facade.net;
using game.model.proxy;
using game.model.vo;
using game.model.vo.goods;

using com.game.common.config.configData;
using com.game.common;


using game.model.vo.HeroPlayer;
using game.util;
using game.facade.data;
using game.model.vo.guanQia;

public class StoreControl : GUIControl {
    /// <summary>
    /// Set to this by InitData and InitAndData and read through Instance; it stays null until one
    /// of them has run.
    /// </summary>
    static private StoreControl store;
    /// <summary>
    /// G_List holds gift rows, S_List holds store rows and R_List holds recruit data. Null means
    /// not fetched yet, and each null check gates both the network request and the one-time build
    /// in UpdateData.
    /// </summary>
    List<SC_LBGoodsVO> G_List;
    List<SC_LBGoodsVO> S_List;
    SC_RecruitVO R_List;
    /// <summary>
    /// The purchase context is filled by itemBuy or liBaoBuy just before SC_BUY_GOODS is sent.
    /// storeUpdata or giftsUpdata hands it to BuySuccessTips and then resets it to empty and -1.
    /// </summary>
    string CachedGoodsName = string.Empty;
    int CachedGoodsId = -1;
	int CachedTotalNumber = -1;
    /// <summary>
    /// Holds the last recruit reply from RecruitUpdata until onPlayOver reads flag, hpNum and dzId,
    /// then clears and nulls it.
    /// </summary>
    game.util.Dictionary _dic;

    public StoreControl() {
    }

    public static StoreControl Instance {
        get {
            return store;
        }
    }
    /// <summary>
    /// This is the default open path and it always starts on RecruitPanel. The daily-task callback
    /// fires first, the charge button is hidden when charging is shut down, and store is set.
    /// InitUI is then broadcast, the recruit panel is activated and its data requested if needed,
    /// and finally the yuanBao label and tab badges are refreshed.
    /// </summary>
    protected override void InitData() {
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null) {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        if (ResourceLoader.instance.ShutDownCharge == true)
        {
            gameObject.transform.Find("ButtonChongzhi").gameObject.SetActive(false);
        }
        store = this;
        // DontRequireReceiver calls any InitUI method on this GameObject's components and raises
        // no error when none exists.
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
        if (!defaultGameObj.activeSelf) defaultGameObj.SetActive(true);
        // Data is requested only when nothing is cached. The reply comes back through UpdateData
        // with v[0] equal to "RecruitPanel".
        if (R_List == null)
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
        setYb();
		CheckJiaoBiao ();
    }
    /// <summary>
    /// This open path takes the starting tab from a string. Each case points defaultGameObj at the
    /// panel, ticks its tab checkbox, activates it and requests its data if its list is null. Gifts
    /// use SC_GET_GOODS with 2 and the store uses 1. Any other string falls back to the recruit
    /// panel. If data is not a string, no panel is selected here.
    /// </summary>
    void InitAndData(System.Object data)
    {
        Debug.LogError("InitAndData   data   StoreControl");
        if (ResourceLoader.instance.ShutDownCharge == true)
        {
            gameObject.transform.Find("ButtonChongzhi").gameObject.SetActive(false);
        }
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        store = this;
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        setYb();
        if(data is string){
            switch((string)data){
                case "RecruitPanel":
                    defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
                    transform.FindChild("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI(true);
                    if (!defaultGameObj.activeSelf) defaultGameObj.SetActive(true);
                    if (R_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
                    break;
                case "GiftsPanel":
                    defaultGameObj = transform.FindChild("GiftsPanel").gameObject;
                    transform.FindChild("Tab/GiftsPanel").GetComponent<UICheckbox>().StartsChechedUI(true);
                    if (!defaultGameObj.activeSelf) defaultGameObj.SetActive(true);
                    if (G_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,2);
                    break;
                case "StorePanel":
                    defaultGameObj = transform.FindChild("StorePanel").gameObject;
                    transform.FindChild("Tab/StorePanel").GetComponent<UICheckbox>().StartsChechedUI(true);
                    if (!defaultGameObj.activeSelf) defaultGameObj.SetActive(true);
                    if (S_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,1);
                    break;
                default:
                    defaultGameObj = transform.FindChild("RecruitPanel").gameObject;
                    transform.FindChild("Tab/RecruitPanel").GetComponent<UICheckbox>().StartsChechedUI(true);
                    if (!defaultGameObj.activeSelf) defaultGameObj.SetActive(true);
                    if (R_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
                    break;
                
            }
        }
        
    }

    /// <summary>
    /// After a 0.3 s delay, this points the guide at a button chosen by GuideManager.NowIndex.
    /// Steps 6 and 52 target recruit buttons and steps 8 and 54 target the close button. Steps 52
    /// and 54 also require secondShangZhenStatus to be Second.
    /// </summary>
    public void CheckGuide()
    {
        DelayManager.instance.delayToFunction(0.3f, delegate()
        {
            if (GuideManager.NowIndex == 6)
            {
                GuideManager.Instance.showGuide(6, transform.Find("RecruitPanel/ButtonRecruit3").gameObject, new Vector2(0, 29.20236f), new Vector3(-23,13,0));
            }
            if (GuideManager.NowIndex == 8)
            {
                GuideManager.Instance.showGuide(8, transform.Find("ButtonClose").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-23, -9, 0));
            }
            if (GuideManager.NowIndex == 52 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                // The flag is cleared before its callback runs, so the callback fires at most once
                // per setting of the flag.
                if (TipsGuideControl.SpecialFlagForShangZhen)
                {
                    TipsGuideControl.SpecialFlagForShangZhen = false;
                    if (TipsGuideControl.SpecialCallBackForShangZhen != null)
                    {
                        TipsGuideControl.SpecialCallBackForShangZhen();
                    }
                }
                //第二次第1步
                GuideManager.Instance.showGuide(52, transform.Find("RecruitPanel/ButtonRecruit2").gameObject, new Vector2(0, 29.20236f), new Vector3(-23,13,0));
            }
            if (GuideManager.NowIndex == 54 && GuideManager.Instance.secondShangZhenStatus == GuideManager.secondShangZhenEnum.Second)
            {
                //第二次第3步，商店关闭按钮
                GuideManager.Instance.showGuide(54, transform.Find("ButtonClose").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-23, -9, 0));
            }
        });
    }

    /// <summary>
    /// Reads the player's SchoolInfoVO from the HERO_PLAYER_INFO proxy and writes its yuanBao value
    /// into the window's top-level Label.
    /// </summary>
    public void setYb() {
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        UITools.SetUILabel(transform.FindChild("Label"),sVo.yuanBao.ToString());
    }

    /// <summary>
    /// v[0] is a panel name and v[1] is that panel's payload. A payload is used only when its name
    /// matches the panel currently shown and that panel's list is still null. So a reply that
    /// arrives after the user has switched tabs is dropped, and a repeat reply is ignored. A
    /// dropped reply leaves the list null, so Tab requests it again when the user returns to that
    /// panel.
    /// </summary>
    public override void UpdateData(params object[] v) {
        Debug.Log("UpdateData--->>>"+v[0]);
        if (ResourceLoader.instance.ShutDownCharge == true)
        {
            gameObject.transform.Find("ButtonChongzhi").gameObject.SetActive(false);
        }

        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        
        if (defaultGameObj.name.Equals(v[0])) {
            if ("RecruitPanel".Equals(v[0])) {
                Debug.Log ("UpdateData--->>> RecruitPanel");
                if (R_List == null) {
                    // R_List must be assigned before RecruitData and xingyunzhiUI run, because
                    // both read it.
                    R_List = (SC_RecruitVO)v [1];
                    
                    RecruitData ();
                    xingyunzhiUI (R_List.xingyunzhi);
                }
            } else if ("GiftsPanel".Equals(v[0])) {
                Debug.Log("UpdateData--->>> GiftsPanel");
                if (G_List == null) {
                    G_List = (List<SC_LBGoodsVO>)v[1];
                    GiftsData();
                }
            } else if ("StorePanel".Equals(v[0])) {
                Debug.Log("UpdateData--->>> StorePanel");
                if (S_List == null) {
                    S_List = (List<SC_LBGoodsVO>)v[1];
                    Debug.Log("UpdateData--->>> StorePanel  "+S_List.Count);
                    StoreData();
                }
            }
        }
        // Runs for every call, including payloads that were ignored above.
        CheckGuide();
    }

    /// <summary>
    /// The clicked tab's name must equal a child panel's name. Nothing happens when that panel is
    /// already active. Otherwise the old panel is hidden, the new one becomes defaultGameObj, and
    /// its data is requested if it has not been cached.
    /// </summary>
    void Tab(GameObject gameObj) {
        GameObject newGameObj = transform.FindChild(gameObj.name).gameObject;
        if (!newGameObj.activeSelf) {
            defaultGameObj.SetActive(false);
            newGameObj.SetActive(true);
            defaultGameObj = newGameObj;
            switch (gameObj.name) {
                case "RecruitPanel":
                    if (R_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_HERO_C);
                    break;
                case "GiftsPanel":
                    if (G_List == null)
                        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,2);
                    break;
                case "StorePanel":
                    if (S_List == null)
                       NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_GOODS,1);
                    break;
            }
        }
    }

    /// <summary>
    /// One updateTime call fills the timer labels immediately, and openInvoke then starts the
    /// per-second ticks. The progress bar is reset here, and UpdateData sets the real value right
    /// afterwards through xingyunzhiUI.
    /// </summary>
    void RecruitData() {
        updateTime();
        openInvoke();
        UITools.SetUILabel(defaultGameObj.transform.FindChild("Label4"), R_List.yuanBao1.ToString());
        UITools.SetUILabel(defaultGameObj.transform.FindChild("Label5"), R_List.yuanBao2.ToString());
        UITools.SetUILabel(defaultGameObj.transform.FindChild("Label6"), R_List.yuanBao3.ToString());
        defaultGameObj.transform.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0;
    }

    /// <summary>
    /// Serves as the denominator of the progress bar and as the threshold that turns the Effect
    /// node on.
    /// </summary>
    int maxXingyunzhi = 100;

    /// <summary>
    /// Repeating starts only when at least one timer is positive, and the first tick comes 1 s
    /// later. RecruitUpdata checks IsInvoking before calling this.
    /// </summary>
    void openInvoke() {
        if (R_List.time1 > 0 || R_List.time2 > 0 || R_List.time3 > 0) {
            InvokeRepeating("updateTime", 1, 1);
        }
    }

    /// <summary>
    /// Each call counts the three timers down by one second. While another panel is shown, the
    /// timers are only decremented, because the labels are looked up under defaultGameObj. -10
    /// marks a timer whose ready text has already been written, so that text is written only once.
    /// For example, time2 = 2 shows 00:00:02, then 00:00:01, then the ready text, and the timer
    /// then becomes -10.
    /// </summary>
    void updateTime() {
        Debug.Log("updateTime-->>>" + R_List.time1+":"+ R_List.time2+":"+R_List.time3);
        if (defaultGameObj.name != "RecruitPanel") {
            R_List.time1 -= 1;
            R_List.time2 -= 1;
            R_List.time3 -= 1;
            return;
        }
        // Once timer 1 has run out, the label shows nowNum/allNum if free uses remain, or a
        // recovery message otherwise.
        if (R_List.time1 <= 0) {
            if (R_List.time1 != -10) {
                if (R_List.nowNum > 0) {
                    UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[238e23]今日免费次数：");
                    UITools.SetUILabel(defaultGameObj.transform.FindChild("Label1"), "[238e23]" + R_List.nowNum + "/" + R_List.allNum);
                    defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(true);
                } else { 
                    UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[ff0000]每日二十四点恢复");
                    defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(false);
                }
            }
            R_List.time1 = -10;
        } else {
            UITools.SetUILabel(defaultGameObj.transform.FindChild("Label11"), "[000000]" + getTime(R_List.time1) + "后可免费招募");
            defaultGameObj.transform.FindChild("Label1").gameObject.SetActive(false);
            R_List.time1 -= 1;
        }

        // Timers 2 and 3 show only a countdown or a ready message and have no use count.
        if (R_List.time2 <= 0) {
            if (R_List.time2 != -10) {
                UITools.SetUILabel(defaultGameObj.transform.FindChild("Label2"), "[238e23]可免费招募");
            }
            R_List.time2 = -10;
        } else {
            UITools.SetUILabel(defaultGameObj.transform.FindChild("Label2"), getTime(R_List.time2) + "后可免费招募");
            R_List.time2 -= 1;
        }

        if (R_List.time3 <= 0) {
            if (R_List.time3 != -10) {
                UITools.SetUILabel(defaultGameObj.transform.FindChild("Label3"), "[238e23]可免费招募");
            }
            R_List.time3 = -10; 
        } else {
            UITools.SetUILabel(defaultGameObj.transform.FindChild("Label3"), getTime(R_List.time3) + "后可免费招募");
            R_List.time3 -= 1;
        }

        // Ticking stops when all three timers are at or below zero. CancelInvoke with no argument
        // cancels every pending invoke on this component.
        if (R_List.time1 <= 0 && R_List.time2 <= 0 && R_List.time3 <= 0) {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Converts seconds to HH:MM:SS with zero padding. For example, 3725 gives sec 5 and minute 62,
    /// then hour 1 and minute 2, so the result is "01:02:05". Hours are not wrapped, so 360000
    /// gives "100:00:00".
    /// </summary>
    string getTime(int time) {
        int sec = time % 60;
        int minute = time / 60;
        int hour = minute/60;
        minute = minute % 60;
        string secStr=(sec<10 ? "0" + sec : sec.ToString());
        string minStr=(minute<10 ? "0" + minute : minute.ToString());
        string hourStr = (hour < 10 ? "0" + hour : hour.ToString());
        return hourStr + ":" + minStr + ":" + secStr;
    }

    /// <summary>
    /// Loads the gift row prefab once and builds one row per entry under the grid. repositionNow
    /// asks UIGrid to lay the new rows out.
    /// </summary>
    void GiftsData() {
        Transform sList = defaultGameObj.transform.FindChild("DraggablePanel/UIGrid");
        GameObject item = (GameObject)Resources.Load("UI/element/ItemLibaoPackage");
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        for (int i = 0; i < G_List.Count; i++) {
            setGiftsData(sList,item,G_List[i],sVo);
        }
        sList.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Builds one gift row. A buyLimitNum of -1 shows the unlimited text; any other value shows the
    /// limit count. A buy_Type of 3 swaps ItemBuy for ItemBuyed. A buy_Type of 1 with campLv below
    /// buy_Limit hides the buy button and shows the required level. The price nodes sit under
    /// whichever buy node is chosen.
    /// </summary>
    void setGiftsData(Transform SList, GameObject item, SC_LBGoodsVO vo, SchoolInfoVO sVo) {
        GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
        Transform trans = ((GameObject)Instantiate(item)).transform;
        setData(SList,trans,vo,data);
        trans.FindChild("ItemBuy/ButtonBuy").GetComponent<UIButtonMessage>().target = gameObject;;
        if (vo.buyLimitNum == -1) {
            UITools.SetUILabel(trans.FindChild("Label1"), "可无限购买");
        } else {
            UITools.SetUILabel(trans.FindChild("Label1"), "仅限购买 " + vo.buyLimitNum + " 次");
        }
        ShopData sData = ShopConfigData.getSelf().getShopData(vo.SP_Id);
        UITools.SetUILabel(trans.FindChild("Label2"), sData.des);
        Transform buyUI;
        if (vo.buy_Type == 3) {
            trans.FindChild("ItemBuy").gameObject.SetActive(false);
            buyUI = trans.FindChild("ItemBuyed");
            buyUI.gameObject.SetActive(true);
        } else {
            buyUI = trans.FindChild("ItemBuy");
            buyUI.gameObject.SetActive(true);
            trans.FindChild("ItemBuyed").gameObject.SetActive(false);
            if (vo.buy_Type == 1 && sVo.campLv < vo.buy_Limit) {
                buyUI.FindChild("ButtonBuy").gameObject.SetActive(false);
                buyUI.FindChild("Label").gameObject.SetActive(true);
                UITools.SetUILabel(buyUI.FindChild("Label"), vo.buy_Limit + "级可购买");
            }
        }
        // The discounted layout shows both the original and the discounted price. LabelNumber3 is
        // stretched to 25 units of x scale per character of the original price, so a price of 680
        // gives 3 characters and a scale of 75.
        if (vo.isDiscount) {
            buyUI.FindChild("jiage2").gameObject.SetActive(false);
            buyUI.FindChild("jiage1").gameObject.SetActive(true);
            UITools.SetUILabel(buyUI.FindChild("jiage1/LabelNumber1"),vo.price.ToString());
			Vector3 xian = buyUI.FindChild("jiage1/LabelNumber3").transform.localScale;
			float fre = buyUI.FindChild("jiage1/LabelNumber1").GetComponent<UILabel>().text.Length * 25;
			buyUI.FindChild("jiage1/LabelNumber3").transform.localScale = new Vector3 (fre,xian.y,xian.z);
            UITools.SetUILabel(buyUI.FindChild("jiage1/LabelNumber2"),vo.discount_Price.ToString());
        } else {
            buyUI.FindChild("jiage1").gameObject.SetActive(false);
            buyUI.FindChild("jiage2").gameObject.SetActive(true);
            UITools.SetUILabel(buyUI.FindChild("jiage2/LabelNumber1"),vo.price.ToString());
        }
    }

    /// <summary>
    /// This field is static, so it outlives the window. SetViewGoodsId must be called before the
    /// store data is built, and StoreData resets it to -1 after use.
    /// </summary>
    static int viewGoodsId = -1;

    public void SetViewGoodsId(int id)
    {
        viewGoodsId = id;
    }

    /// <summary>
    /// Puts the goods whose id equals viewGoodsId first and orders the rest by ascending id. For
    /// example, ids 5, 2, 9 with viewGoodsId 9 become 9, 2, 5.
    /// </summary>
    int SortList(SC_LBGoodsVO a, SC_LBGoodsVO b)
    {
        if (a.id == viewGoodsId) 
        {  
            return -1; 
        }  
        if (b.id == viewGoodsId) 
        { 
            return 1; 
        }  
        if (a.id < b.id) 
        { 
            return -1; 
        }  
        if (a.id > b.id) 
        {
            return 1; 
        }  
        return 0;
    }

    /// <summary>
    /// Store rows are sorted only when a view id has been set; otherwise they keep the server's
    /// order. Each row shows item_Num in Label2, which storeUpdata later overwrites, and a
    /// discounted or plain price as in setGiftsData.
    /// </summary>
    void StoreData() {
        Transform sList = defaultGameObj.transform.FindChild("DraggablePanel/UIGrid");
        GameObject item = (GameObject)Resources.Load("UI/element/ItemShopPackage");
        if (viewGoodsId != -1) 
        {
            S_List.Sort(SortList);
        }
        for (int i = 0; i < S_List.Count; i++) {
            GoodsData data = GoodsConfigData.getSelf().getGoodsData(S_List[i].id);
            Transform trans = ((GameObject)Instantiate(item)).transform;
            setData(sList,trans,S_List[i],data);
            trans.FindChild("ButtonBuy").GetComponent<UIButtonMessage>().target = gameObject;
            UITools.SetUILabel(trans.FindChild("Label2"), S_List[i].item_Num.ToString());
            if (S_List[i].isDiscount) {
                trans.FindChild("jiage2").gameObject.SetActive(false);
                trans.FindChild("jiage1").gameObject.SetActive(true);
                UITools.SetUILabel(trans.FindChild("jiage1/LabelNumber1"),S_List[i].price.ToString());
				Vector3 xian = trans.FindChild("jiage1/LabelNumber3").transform.localScale;
				float fre = trans.FindChild("jiage1/LabelNumber1").GetComponent<UILabel>().text.Length * 25;
				trans.FindChild("jiage1/LabelNumber3").transform.localScale = new Vector3 (fre,xian.y,xian.z);
                UITools.SetUILabel(trans.FindChild("jiage1/LabelNumber2"),S_List[i].discount_Price.ToString());
            } else 
            {
                trans.FindChild("jiage1").gameObject.SetActive(false);
                trans.FindChild("jiage2").gameObject.SetActive(true);
                UITools.SetUILabel(trans.FindChild("jiage2/LabelNumber1"),S_List[i].price.ToString());
            }
            ShopData dataSP = ShopConfigData.getSelf().getShopData(S_List[i].SP_Id);
            UITools.SetUILabel(trans.FindChild("Label3"), dataSP.des);
        }
        sList.GetComponent<UIGrid>().repositionNow = true;
        // The reset means that later opens go back to the server order unless SetViewGoodsId is
        // called again.
        viewGoodsId = -1;
    }

    /// <summary>
    /// Performs the row setup shared by gifts and store goods. The row is parented to the grid with
    /// its local position and scale reset, and it is named by SP_Id. The update handlers find rows
    /// by that name using dic["id"]. The goods object is stored on both the row and its ButtonFind,
    /// where showTip and the buy handlers read it back.
    /// </summary>
    void setData(Transform SList, Transform trans, SC_LBGoodsVO vo, GoodsData data) {
        trans.parent = SList;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.name = vo.SP_Id.ToString();
        trans.GetComponent<GUIItem>().GameProperty = vo;
        trans.FindChild("Cao/ButtonFind").GetComponent<UIButtonMessage>().target = gameObject;
        trans.FindChild("Cao/ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
        UITools.SetUILabel(trans.FindChild("LabelName"),ColorManager.SetFontColor(data.name,data.quality));
        // A label value of 1 or 2 picks the corner sprite's image; any other value hides the
        // sprite.
        if (vo.label == 1)
        {
            trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
        }
        else if (vo.label == 2)
        {
            trans.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
        }
        else
        {
            trans.FindChild("Sprite (store26)").gameObject.SetActive(false);
        }
        UITools.SetUITexture(trans.FindChild("Cao/Texture"),"Icons/icon/"+data.icon2);
        UITools.SetUISprite(trans.FindChild("Cao/Sprite (MPXX0039)"), data.quality);
        // The "x" prefix matters: the buy handlers strip the first character of this text to get
        // the per-purchase count.
        UITools.SetUILabel(trans.FindChild("Cao/Label"), "x" + vo.num);
    }

    /// <summary>
    /// Reads the goods object from the clicked button's GUIItem. Goods with config type 3 open
    /// GiftBagControl with effect1; all other types open the item tips.
    /// </summary>
    void showTip(GameObject gameObj) {
        Debug.Log("showTip------------->>>" + gameObj.name);
        GoodsVO vo = (GoodsVO)gameObj.GetComponent<GUIItem>().GameProperty;
        GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
        if (data.type != 3) {
			Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin));
			Tips.ShowTips(TipsBigType.WuPin, new System.Object[]{vo});
        } else {
            GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin), data.effect1);
            GiftBagControl.Instance.show();
        }
    }

    /// <summary>
    /// The button's parent is the store row. Purchase is refused with a message when the shop
    /// entry's needVIP exceeds the player's vipLvl. The unit price is parsed from whichever price
    /// node is visible: the discounted LabelNumber2 under jiage1, or LabelNumber1 under jiage2. If
    /// neither layout applies, Money stays 0.
    /// </summary>
    void itemBuy (GameObject gameObj) {
        GUIItem guii = gameObj.transform.parent.GetComponent<GUIItem>();
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        if (guii != null && guii.GameProperty != null) {
            SC_LBGoodsVO vo = (SC_LBGoodsVO)guii.GameProperty;
            int SP_ID = vo.SP_Id;
            if (ShopConfigData.getSelf().getShopData(SP_ID).needVIP > sVo.vipLvl)
            {
                SystemInfoControl.Instance.ShowInfo("需要达到VIP" + ShopConfigData.getSelf().getShopData(SP_ID).needVIP + "可购买此物品");
                return;
            }
            
            GameObject NumberTips = transform.Find("StorePanel/NumberTips").gameObject;
            NumberTips.SetActive(true);
            NumberTipsControl Number = NumberTips.GetComponent<NumberTipsControl>();
            string Goodsnumber = gameObj.transform.parent.Find("Cao/Label").GetComponent<UILabel>().text;
            string GoosName = gameObj.transform.parent.Find("LabelName").GetComponent<UILabel>().text;
            int Money = 0;
            if (gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && !gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
            {
                Money = Convert.ToInt32(gameObj.transform.parent.Find("jiage1").Find("LabelNumber2").GetComponent<UILabel>().text);
            }
            if (!gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
            {
                Money = Convert.ToInt32(gameObj.transform.parent.Find("jiage2").Find("LabelNumber1").GetComponent<UILabel>().text);
            }


            // NumberTipsControl calls this with the chosen quantity, and a quantity of zero or
            // less sends nothing. The total is count times quantity. For example, a label of "x10"
            // becomes 10 after Substring(1), and a quantity of 3 gives 30.
            Action<int> onFound = (mount) =>
            {
                if (mount > 0)
                {
                    game.util.Dictionary dic = new game.util.Dictionary();
                    dic["type"] = 1;
                    dic["SP_Id"] = vo.SP_Id;
                    dic["num"] = mount;
                    CachedGoodsId = ShopConfigData.getSelf().getShopData(vo.SP_Id).goodsId;
                    CachedGoodsName = GoosName;
                    int count = Convert.ToInt32(Goodsnumber.Substring(1, Goodsnumber.Length - 1));
					CachedTotalNumber = count * mount;
                    NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
                }
            };
            Number.init(GoosName + Goodsnumber, Money, onFound);
        }

    }
    /// <summary>
    /// The gift button sits under ItemBuy, so parent.parent is the row while the price nodes are
    /// under parent. A gift purchase always sends type 2 with a quantity of 1 and skips the
    /// quantity dialog.
    /// </summary>
    void liBaoBuy(GameObject gameObj) {
        GUIItem guii = gameObj.transform.parent.parent.GetComponent<GUIItem>();
        if (guii != null && guii.GameProperty != null) {
            string Goodsnumber = gameObj.transform.parent.parent.Find("Cao/Label").GetComponent<UILabel>().text;
            string GoosName = gameObj.transform.parent.parent.Find("LabelName").GetComponent<UILabel>().text;
            int Money = 0;
            if (gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && !gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
            {
                Money = Convert.ToInt32(gameObj.transform.parent.Find("jiage1").Find("LabelNumber2").GetComponent<UILabel>().text);
            }
            if (!gameObj.transform.parent.Find("jiage1").gameObject.activeSelf && gameObj.transform.parent.Find("jiage2").gameObject.activeSelf)
            {
                Money = Convert.ToInt32(gameObj.transform.parent.Find("jiage2").Find("LabelNumber1").GetComponent<UILabel>().text);
            }
            SC_LBGoodsVO vo = (SC_LBGoodsVO)guii.GameProperty;
            game.util.Dictionary dic = new game.util.Dictionary();
            dic["type"] = 2;
            dic["SP_Id"] = vo.SP_Id;
            dic["num"] = 1; 
            CachedGoodsId = ShopConfigData.getSelf().getShopData(vo.SP_Id).goodsId;
            CachedGoodsName = GoosName;
            int Number = Convert.ToInt32(Goodsnumber.Substring(1,Goodsnumber.Length - 1));
			CachedTotalNumber = Number * 1;
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
        }
    }

    /// <summary>
    /// Unused assets are freed and garbage collection is forced before the request. Button 1 pays
    /// when no free uses remain (nowNum &lt;= 0). Buttons 2 and 3 pay while their timers are still
    /// positive.
    /// </summary>
    void clickRecruit(GameObject gameObj) {
        Resources.UnloadUnusedAssets();  
        GC.Collect(); 
        game.util.Dictionary dic = new game.util.Dictionary();
        switch (gameObj.name) {
            case "ButtonRecruit1":
                dic["type"] = 1;
                dic["isPay"] = R_List.nowNum <= 0 ? true : false;
                break;
            case "ButtonRecruit2":
                dic["type"] = 2;
                dic["isPay"] = R_List.time2 <= 0 ? false : true;
                break;
            case "ButtonRecruit3":
                dic["type"] = 3;
                dic["isPay"] = R_List.time3 <= 0 ? false : true;
                break;
        }
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_HERO_C, dic);
    }

    /// <summary>
    /// Shows the success tip with the cached context and clears that context. If a row named
    /// dic["id"] exists under the store grid, its Label2 is then updated to dic["num"].
    /// </summary>
    public void storeUpdata(game.util.Dictionary dic) {
        transform.Find("BuySuccessTips").GetComponent<BuySuccessTips>().Init(CachedGoodsName, CachedTotalNumber, CachedGoodsId);
            CachedGoodsName = string.Empty;
            CachedGoodsId = -1;
			CachedTotalNumber = -1;


        Debug.Log("storeUpdata-->>"+dic["id"]);
        Transform panel = transform.FindChild("StorePanel");
        Transform trans = panel.FindChild("DraggablePanel/UIGrid/" + dic["id"]);
        if (trans != null) {
            UITools.SetUILabel(trans.FindChild("Label2"),dic["num"].ToString());
            GUIItem guii = trans.GetComponent<GUIItem>();
            if (guii != null && guii.GameProperty != null) {
                UITools.SetUILabel(trans.FindChild("Label2"), dic["num"].ToString());
            }
        }
        
    }
    /// <summary>
    /// After the tip, a limited gift is marked buy_Type 3 and its row is rebuilt so the bought
    /// state shows; an unlimited gift returns early and keeps its row. The tab badges are refreshed
    /// at the end.
    /// </summary>
    public void giftsUpdata(game.util.Dictionary dic) {
        transform.Find("BuySuccessTips").GetComponent<BuySuccessTips>().Init(CachedGoodsName,CachedTotalNumber,CachedGoodsId);
            CachedGoodsName = string.Empty;
            CachedGoodsId = -1;
			CachedTotalNumber = -1;
        Transform panel = transform.FindChild("GiftsPanel");
        Transform trans = panel.FindChild("DraggablePanel/UIGrid/" + dic["id"]);
        if (store != null ) {
            GUIItem guii = trans.GetComponent<GUIItem>();
            if (guii != null && guii.GameProperty != null) {
                SC_LBGoodsVO vo = (SC_LBGoodsVO)guii.GameProperty;
                if (vo.buyLimitNum == -1) {
                    return;
                }
                vo.buy_Type = 3;
                Destroy(trans.gameObject);
                GameObject item = (GameObject)Resources.Load("UI/element/ItemLibaoPackage");
                SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
                setGiftsData(panel.FindChild("DraggablePanel/UIGrid"), item, vo, sVo);
                trans = item.transform;
                panel.FindChild("DraggablePanel/UIGrid").GetComponent<UIGrid>().repositionNow = true;
                UITools.SetUILabel(trans.FindChild("Label1"), "仅限购买 " + vo.buyLimitNum + " 次");
            }
        }
		CheckJiaoBiao ();
    }

    /// <summary>
    /// Stores the new timer for the recruit type. For type 1, the free-use counts are replaced only
    /// when the timer is not positive. The reply is kept in _dic for onPlayOver, and the window is
    /// hidden while the effect plays. If no tick is running, one immediate updateTime call and
    /// openInvoke restart the countdown.
    /// </summary>
    public void RecruitUpdata(game.util.Dictionary dic) {
        switch ((int)dic["type"]) {
            case 1:
                R_List.time1 = (int)dic["time"];
                if (R_List.time1 <= 0) {
                    R_List.nowNum = (int)dic["nowNum"];
                    R_List.allNum = (int)dic["allNum"];
                    Debug.Log((int)dic["nowNum"]+":"+(int)dic["allNum"]);
                }
                break;
            case 2:
                R_List.time2 = (int)dic["time"];
                break;
            case 3:
                R_List.time3 = (int)dic["time"];
                break;
        }
        _dic = dic;
        isShow(false);
        if (!IsInvoking()) {
            updateTime();
            openInvoke();
        }
        if (dic.ContainsKey("xingyunzhi")) {
            xingyunzhiUI((int)dic["xingyunzhi"]);
        }


        // The effect is parented to this window's parent so it stays visible while the window is
        // hidden. It slows to 3 fps and then switches to 15 fps after frame 5, and it destroys
        // itself when done. Its completion event calls onPlayOver.
        GameObject effectObj = (GameObject)Instantiate(Resources.Load("battleAssets/effect2d/Fx_zhaomu"));
        effectObj.transform.parent = transform.parent;
        effectObj.transform.localPosition = new Vector3(0, 0, -1);
        effectObj.transform.localScale = Vector3.one;
        UISpriteAnimation spriAni = (UISpriteAnimation)effectObj.transform.Find("Fx_zhaomu").GetComponent("UISpriteAnimation");
        spriAni.framesPerSecond = 3;
        spriAni.framesChange = 5;
        spriAni.framesPerSecond2 = 15;
        spriAni.autoDestroy = true;

        SpriteEffectTrigger set = effectObj.GetComponent<SpriteEffectTrigger>();
        if(null == set){
            set = effectObj.AddComponent<SpriteEffectTrigger>();
        }

        SpriteEffectTrigger.PlayCompleteDelegate cd = new SpriteEffectTrigger.PlayCompleteDelegate(onPlayOver);
        set.PlayCompleteEvent += cd;			
        spriAni.addEventListener(effectObj,UISpriteAnimation.EVENT_PLAY_EOMPLETE);
		CheckJiaoBiao ();
    }

    private void onPlayOver(System.Object sender, EventArgs e)
    {
        // Finds the effect by Unity's default "(Clone)" name under the parent, then detaches and
        // destroys it. The window is shown again before the reward popup opens.
        Transform effectObj = transform.parent.Find("Fx_zhaomu(Clone)");
        effectObj.parent = null;
        Destroy(effectObj.gameObject);
        isShow(true);
        AwardItem item = new AwardItem();
        // When flag is true the award is type 5. Otherwise it is type 51 with a count of hpNum.
        // Either way its id is dzId.
        if ((bool)_dic["flag"])
        {
            item.type = 5;
        }
        else
        {
            item.type = 51;
            item.num = (int)_dic["hpNum"];
        }
        item.id = (int)_dic["dzId"];
        GetGoodsShowInfoControl.Instance.AddInfoData(item);
        GetGoodsShowInfoControl.Instance.ShowInfo();
        _dic.Clear();
        _dic = null;
    }

    /// <summary>
    /// Shows or hides the whole window, including every panel.
    /// </summary>
    void isShow(bool bl) {
        DebugForGame.Log("isShow:"+bl);
        gameObject.SetActive(bl);
    }

    /// <summary>
    /// Each of these hands off to the VIP facade and then destroys this window.
    /// </summary>
    void showCZ() {
        IFacade vipFacade = Facade.GetInstance("VIP_FACADE");
        vipFacade.SendNotification("OPEN_CHONGZHI");
        Destroy(this.gameObject);
    }

    void showVip() {
        IFacade vipFacade = Facade.GetInstance("VIP_FACADE");
        vipFacade.SendNotification("OPEN_VIP");
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Removes this window through GUIManage and then opens the helper panel.
    /// </summary>
    void GoJinBi() {
        GUIManage.Instance.RemoveRequestUI(gameObject);
        MainUICtroler.instance.ShowZhuShou();
    }
    /// <summary>
    /// Pending updateTime ticks are cancelled before closing, so none run on a closed window.
    /// </summary>
    protected override void Close() {
        if (IsInvoking()) {
            CancelInvoke();
        }
        base.Close();
    }

    /// <summary>
    /// Negative values are clamped to 0. The label shows value/100, and the slider shows the
    /// fraction capped at 1. For example, 35 gives 0.35, while 120 shows "120/100" with the slider
    /// full and the Effect node on.
    /// </summary>
    void xingyunzhiUI(int valueint) {
        if (valueint < 0) {
            valueint = 0;
        }
        UITools.SetUILabel(transform.FindChild("RecruitPanel/Label14"), valueint+"/"+maxXingyunzhi);
        if (valueint == 0) {
            transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = 0;
        } else if (valueint >= maxXingyunzhi) {
            transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = 1;
        } else {
            transform.FindChild("RecruitPanel/Progress Bar").GetComponent<UISlider>().sliderValue = (float)valueint / (float)maxXingyunzhi;
        }
        xingyunzhiEffect(valueint);
    }

    void xingyunzhiEffect(int valueint) {
        if (valueint >= maxXingyunzhi) {
            transform.FindChild("RecruitPanel/Effect").gameObject.SetActive(true);
        } else {
            transform.FindChild("RecruitPanel/Effect").gameObject.SetActive(false);
        }
    }
	/// <summary>
	/// Scans MainUICtroler's JiaoBIaoData. An entry with id 3001 toggles the recruit tab's badge
	/// and one with id 3002 toggles the gifts tab's badge; each badge is shown when Numbers &gt; 0.
	/// When the list is null, the badges are left as they are.
	/// </summary>
	void CheckJiaoBiao(){
		if (MainUICtroler.instance.JiaoBIaoData != null) {
			for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i+=1) {
				if (MainUICtroler.instance.JiaoBIaoData [i].id == 3001) {
					if (MainUICtroler.instance.JiaoBIaoData [i].Numbers > 0) {
						transform.Find ("Tab/RecruitPanel/Sprite (store02)").gameObject.SetActive (true);
					} else {
						transform.Find ("Tab/RecruitPanel/Sprite (store02)").gameObject.SetActive (false);
					}
				}
				if (MainUICtroler.instance.JiaoBIaoData [i].id == 3002) {
					if (MainUICtroler.instance.JiaoBIaoData [i].Numbers > 0) {
						transform.Find ("Tab/GiftsPanel/Sprite (store02)").gameObject.SetActive (true);
					} else {
						transform.Find ("Tab/GiftsPanel/Sprite (store02)").gameObject.SetActive (false);
					}
				}
			}
		}
	}
}
