/*
 * Fills a school info panel from the hero data in the HERO_PLAYER_INFO proxy and keeps four
 * countdown labels ticking once per second. InitData writes the labels and caches the four timer
 * values and their labels. It starts StartTime on a repeat and sets up seven disciple slots, whose
 * button data carries a "pName" that ClickDiZi later reads. The SetAll family re-reads hero data
 * to refresh the bars and timers, and restarts StartTime only when nothing is already invoking.
 * The plus buttons open popups that call AddTiLi or AddYuanQi back by name; these send USE_GOODS_C
 * or BUY_GOODS_AND_USE_C notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PureMVC.Patterns;
using game.model;
using game.facade.data;
using game.facade;
using game.util;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using com.game;
using game.model.vo.goods;
using game.net;
using game.model.vo;

public class SchoolInfoControl : GUIControl
{
    /// <summary>
    /// Assigned only in InitData, so Instance returns null until the panel has initialised once.
    /// </summary>
    static private SchoolInfoControl s_instance;
    /// <summary>
    /// Remaining seconds for each timer, counted down locally by StartTime rather than re-read from
    /// the proxy on every tick.
    /// </summary>
    private int nextTl;
    private int allTl;

    private int nextYq;
    private int allYq;
    /// <summary>
    /// Cached in InitData; StartTime writes to these on every tick.
    /// </summary>
    private UILabel nextTlLabel;
    private UILabel allTlLabel;
    private UILabel nextYqLabel;
    private UILabel allYqLabel;
	public SchoolInfoControl ()
	{
	}
    void Start() 
    {
    }
    void Update() 
    {
    
    }
    public static SchoolInfoControl Instance {
        get {
            return s_instance;
        }
    }
    /// <summary> 
    /// 初始化数据和显示界面(动态加载出来的UI界面加在此方法中初始化) 
    /// </summary> 
    /// 
    override protected void InitData()
    {
        // The notification goes out before s_instance is set and before any label is filled.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("OPENSCHOOLINFOPANEL");
        s_instance = this;
        // DontRequireReceiver keeps this call from logging an error when no component on the
        // object handles InitUI.
        gameObject.SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);

        SchoolInfoVO _dataVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        //ID
        transform.Find("LabelID").GetComponent<UILabel>().text = _dataVO.id.ToString();
        //VIP等级
        transform.Find("Label1").GetComponent<UILabel>().text = "VIP" + _dataVO.vipLvl.ToString();

        Transform trans= transform.Find("Info");
        //门派名字
        trans.Find("LabelName").GetComponent<UILabel>().text = _dataVO.campName;
        //门派声望
        trans.Find("LabelAmount1").GetComponent<UILabel>().text = _dataVO.campWeiWang.ToString()+"/"+ ZhangMenConfigData.getSelf().getZhangMenData(_dataVO.campLv).needExp;
        // The config row is looked up by campLv, and the text from FountController is appended
        // directly after the number.
        trans.Find("LabelLevel1").GetComponent<UILabel>().text = ZhangMenConfigData.getSelf().getZhangMenData(_dataVO.campLv).maxLv + FountController.instance.getInfo(FountController.instance.Ji);
        trans.Find("LabelNumber1").GetComponent<UILabel>().text = _dataVO.money.ToString();
        SetTiLi();
        trans.Find("LabelNB1").GetComponent<UILabel>().text = GetTime(_dataVO.nextTiLi);
        trans.Find("LabelNB2").GetComponent<UILabel>().text = GetTime(_dataVO.allTiLi);
        //门派等级
        trans.Find("LabelLevel2").GetComponent<UILabel>().text = _dataVO.campLv.ToString();
        trans.Find("LabelLevel3").GetComponent<UILabel>().text = ZhangMenConfigData.getSelf().getZhangMenData(_dataVO.campLv).maxStrLv + FountController.instance.getInfo(FountController.instance.Ji);

        //元宝数
        trans.Find("LabelNumber2").GetComponent<UILabel>().text = _dataVO.yuanBao.ToString();
        SetYuanQi();
        trans.Find("LabelNB3").GetComponent<UILabel>().text = GetTime(_dataVO.nextYuanQi);
        trans.Find("LabelNB4").GetComponent<UILabel>().text = GetTime(_dataVO.allYuanQi);
        Debug.Log("set over");
        Transform DiZiList = transform.Find("DiZiList");

        // These copies are what StartTime decrements; the proxy values themselves are not changed.
        nextTl = _dataVO.nextTiLi;
        allTl = _dataVO.allTiLi;
        nextYq = _dataVO.nextYuanQi;
        allYq = _dataVO.allYuanQi;

        nextTlLabel = trans.Find("LabelNB1").GetComponent<UILabel>();
        allTlLabel = trans.Find("LabelNB2").GetComponent<UILabel>();
        nextYqLabel = trans.Find("LabelNB3").GetComponent<UILabel>();
        allYqLabel = trans.Find("LabelNB4").GetComponent<UILabel>();
        // IsInvoking() with no argument checks for any pending invoke on this behaviour, so
        // repeated initialisation does not stack a second one-second schedule.
        if (!IsInvoking())
        {
            InvokeRepeating("StartTime", 0f, 1f);
        }
        
        
        
        
        // Only disciples with loc greater than zero are shown, in the dictionary's enumeration
        // order; slot i then shows tmp[i].
        List<HeroPlayerInfoVO> tmp = new List<HeroPlayerInfoVO>();
        foreach (KeyValuePair<int, HeroPlayerInfoVO> item in _dataVO.diZiList)
        {
            if (item.Value.loc > 0)
            {
                tmp.Add(item.Value);
            }
        }
        
        

        //改名
        UIButtonMessage buttonRename = trans.Find("ButtonRename").GetComponent<UIButtonMessage>();
        // An existing UIButtonMessage is reused; otherwise one is added, and the target and
        // function name make a click call ChangeName on this object.
        if (buttonRename == null)
        {
            buttonRename = trans.Find("ButtonRename").gameObject.AddComponent<UIButtonMessage>();
        }
        buttonRename.target = gameObject;
        buttonRename.functionName = "ChangeName";

        //体力补足
        UIButtonMessage buttonTili = trans.Find("Button2+").GetComponent<UIButtonMessage>();
        if (buttonTili == null)
        {
            buttonTili = trans.Find("Button2+").gameObject.AddComponent<UIButtonMessage>();
        }
        buttonTili.target = gameObject;
        buttonTili.functionName = "AddTiLiClick";

        //缘气补足
        buttonTili = trans.Find("Button1+").GetComponent<UIButtonMessage>();
        if (buttonTili == null)
        {
            buttonTili = trans.Find("Button1+").gameObject.AddComponent<UIButtonMessage>();
        }
        buttonTili.target = gameObject;
        buttonTili.functionName = "AddYuanQiClick";
        int diziNum = 0;
        // Exactly seven slots, named item0 to item6, are filled whatever the size of tmp.
        for (int i = 0; i < 7; i++)
        {

            Transform child = DiZiList.Find("item" + i);

            game.util.Dictionary dic=new game.util.Dictionary();

            // An occupied slot gets pName "Manoeuver", so a click opens that UI.
            if (i < tmp.Count)
            {
                dic.Add("pName", "Manoeuver");
                // The disciple's showId keys the config, and the config's showId forms the head
                // texture path role/<id>/<id>_touxiang.
                string showId = DiZiCofigData.getSelf().dataDic[tmp[i].showId].showId;
                child.Find("Head").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + showId + "/" + showId + "_touxiang");
                SetUISprite(child.Find("PinZhi"), DiZiCofigData.getSelf().dataDic[tmp[i].showId].quality);
                // Qualities above 4 turn on the biaozhi marker: 5 selects taozhuang7 and 6 selects
                // taozhuang5. A higher quality keeps the marker active but leaves its sprite
                // unchanged.
                if (DiZiCofigData.getSelf().dataDic[tmp[i].showId].quality > 4)
                {

                    child.Find("biaozhi").gameObject.SetActive(true);
                    if (DiZiCofigData.getSelf().dataDic[tmp[i].showId].quality == 5)
                    {
                        child.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (DiZiCofigData.getSelf().dataDic[tmp[i].showId].quality == 6) {
                        child.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    child.Find("biaozhi").gameObject.SetActive(false);

                }
                diziNum++;
            }
            else
            {
                // An empty slot below the camp level's diziNum is open and still routes to
                // "Manoeuver". Past that count, the slot shows a lock with the level from
                // diziShangZheLevel. Its pName holds the level string that ClickDiZi shows. For
                // example, i = 3 looks up slot number 4.
                if (i < ZhangMenConfigData.getSelf().getZhangMenData(_dataVO.campLv).diziNum)
                {
                    dic.Add("pName", "Manoeuver");
                }
                else
                {
                    child.Find("lock").gameObject.SetActive(true);
                    UITools.SetUILabel(child.FindChild("lock/Label"), "LV:" + diziShangZheLevel(i + 1));
                    dic.Add("pName", GetSchoolLv(i + 1));
                }
                // Empty slots hide the quality frame; occupied slots get theirs from SetUISprite.
                child.Find("PinZhi").GetComponent<UISprite>().enabled = false;
            }


            // Every item must already carry a UIButtonMessage; none is added here, so its data
            // simply replaces any earlier dictionary.
            UIButtonMessage buttonMessage = child.gameObject.GetComponent<UIButtonMessage>();
            buttonMessage.data = dic;

        }

    }

    /// <summary> 
    /// 计算在某弟子栏位所需要的帮派等级数（从配置表中拿） 
    /// </summary> 
    /// 
    /// 
    private int diziShangZheLevel(int dizinum)
    {
        // Returns the lv of the first config entry whose diziNum equals the slot number exactly,
        // or 60 when none matches.
        foreach (ZhangMenData item in ZhangMenConfigData.getSelf().dataDic.Values)
        {
            if (item.diziNum == dizinum)
            {
                return item.lv;
            }
        }
        return 60;
    }
    /// <summary>
    /// Returns, as a string, the first key in enumeration order whose diziNum is at least index, or
    /// "0" when none qualifies. With entries 5 (diziNum 3) and 10 (diziNum 4) in that order, index
    /// 4 gives "10".
    /// </summary>
    private string GetSchoolLv( int index)
    {

        int level = 0;
        Dictionary<int, ZhangMenData> tmp = ZhangMenConfigData.getSelf().dataDic;
        foreach (int key in tmp.Keys)
        {
            if (tmp[key].diziNum >= index)
            {
                level = key;
                break;
            }
        }
        return level + "";
    }
    /// <summary> 
    /// 更改帮派玩家名字按钮 
    /// </summary> 
    /// 
    private void ChangeName(GameObject obj)
    {
        game.util.Dictionary data=new game.util.Dictionary();

        GoodsVO goods = KindUtil.GetBagGoods(11000021);
        
        if (goods == null || goods.num == 0)
        {
            SystemInfoControl.Instance.ShowInfo("没有更名令，请去商城购买！"); 
            return;
        }
        data["id"] = goods.id;
        data["loc"] = goods.loc;


        TanChuKuangControl.Instance.Show(TanChuKuangType.ChangeName, data);

    }
    /// <summary>
    /// Rewrites only the name label, from fresh proxy data.
    /// </summary>
    public void RefreshName() {
        SchoolInfoVO _dataVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        Transform trans = transform.Find("Info");
        //门派名字
        trans.Find("LabelName").GetComponent<UILabel>().text = _dataVO.campName;

    }
    /// <summary> 
    /// 购买缘气 
    /// </summary> 
    /// 

    private void AddYuanQiClick()
    {
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["target"] = gameObject;
        dic["functionName"] = "AddYuanQi";
        TanChuKuangControl.Instance.Show(TanChuKuangType.YuanQiBuZu, dic);
    }

    /// <summary>
    /// The popup is closed first. If bag item 13000006 is absent, the item id is sent to be bought
    /// and used; otherwise its bag id and loc are sent to be used.
    /// </summary>
    private void AddYuanQi() 
    {
        TanChuKuangControl.Instance.Close();
        DebugForGame.Log("eat yuan qi dan~!!!!!!!!!!!!!!!!");
        game.util.Dictionary data = new game.util.Dictionary();
        GoodsVO goods=KindUtil.GetBagGoods(13000006);
        
        if (goods == null)
        {
            data["id"] = 13000006;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", data);
        }
        else
        {
            data["id"] = goods.id;
            data["loc"] = goods.loc;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", data); 
        }
    }

    /// <summary> 
    /// 购买体力 
    /// </summary> 
    /// 

    private void AddTiLiClick()
    {
        game.util.Dictionary dic = new game.util.Dictionary();
        dic["target"] = gameObject;
        dic["functionName"] = "AddTiLi";
        TanChuKuangControl.Instance.Show(TanChuKuangType.TiLiBuZu, dic);
    }

    /// <summary>
    /// Mirrors AddYuanQi, using item 13000005.
    /// </summary>
    private void AddTiLi() 
    {
        TanChuKuangControl.Instance.Close();
        DebugForGame.Log("eat noodle~!!!!!!!!!!!!!!!!");
        game.util.Dictionary data = new game.util.Dictionary();
        GoodsVO goods = KindUtil.GetBagGoods(13000005);
       
        if (goods==null)
        {
            data["id"] = 13000005; 
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", data); 
        }
        else
        {
            data["id"] = goods.id;
            data["loc"] = goods.loc;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", data); 
        }

      
       
    }


   
    /// <summary>
    /// Each tick lowers every positive counter by one, clamps negatives to zero and rewrites its
    /// label. Once all four are zero, the repeat cancels itself until a Set method starts it again.
    /// </summary>
    private void StartTime() 
    {
        if (nextTl <= 0)
        {
            nextTl = 0;
        }
        else
        {
            nextTl--;
        }
        nextTlLabel.text = GetTime(nextTl);

        if (allTl <= 0)
        {
            allTl = 0;
        }
        else
        {
            allTl--;
        }
        allTlLabel.text = GetTime(allTl);


        if (nextYq <= 0)
        {
            nextYq = 0;
        }
        else
        {
            nextYq--;
        }
        nextYqLabel.text = GetTime(nextYq);


        if (allYq <= 0)
        {
            allYq = 0;
        }
        else
        {
            allYq--;
        }
        allYqLabel.text = GetTime(allYq);

        if (nextTl == 0 && allTl == 0 && nextYq == 0 && allYq == 0)
        {
            CancelInvoke("StartTime");
        }
    }

    /// <summary>
    /// Splits a count of seconds into hours, then minutes (held in s), then leftover seconds (held
    /// in m). For example, 3725 gives h = 1, s = (3725 − 3600) / 60 = 2 and m = 5, so the result is
    /// "01:02:05". Hours of 100 or more print all their digits.
    /// </summary>
    private string GetTime(int data) 
    {
        int h = data / 3600;
        int s = (data - h * 3600) / 60;
        int m = data - h * 3600 - s * 60;
        return GetType(h) + ":" + GetType(s) + ":" + GetType(m);
    }

    /// <summary>
    /// Pads values below 10 with a leading zero; larger values print unchanged.
    /// </summary>
    private string GetType(int data) 
    {
        return (data >= 10 ? "" : "0") + data;
    }
    /// <summary> 
    /// 切换界面刷新(被激活时调用，用于刷新界面) 
    /// </summary> 
    public override void UpdateData(params object[] v)
    {

    }

    /// <summary> 
    /// 设置所有 
    /// </summary> 
    /// 

    public void SetAll()
    {
        SetTimeData();

        SetTiLi();

        SetYuanQi();

        SetCampLv();
    }
    //设置体力
    public void SetTiLi() 
    {
        Transform trans = transform.Find("Info");
        SchoolInfoVO _dataVO = KindUtil.GetHeroInfo();
        trans.Find("Progress BarYellow").GetComponent<UISlider>().sliderValue = (float)_dataVO.tiLi / (com.game.common.config.configData.VipConfigData.getSelf().getVipData(_dataVO.vipLvl).tili);
        //体力
        trans.Find("tili").GetComponent<UILabel>().text = _dataVO.tiLi.ToString() + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(_dataVO.vipLvl).tili;
        nextTl = _dataVO.nextTiLi;
        allTl = _dataVO.allTiLi;
        if (!IsInvoking())
        {
            InvokeRepeating("StartTime", 0f, 1f);
        }
    }
    //设置缘气
    public void SetYuanQi() 
    {
        Transform trans = transform.Find("Info");
        SchoolInfoVO _dataVO = KindUtil.GetHeroInfo();
        trans.Find("Progress BarBlue").GetComponent<UISlider>().sliderValue = (float)_dataVO.yuanQi / (com.game.common.config.configData.VipConfigData.getSelf().getVipData(_dataVO.vipLvl).yuanqi);
        //缘气
        trans.Find("yuanqi").GetComponent<UILabel>().text = _dataVO.yuanQi.ToString() + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(_dataVO.vipLvl).yuanqi;
        nextYq = _dataVO.nextYuanQi;
        allYq = _dataVO.allYuanQi;
        if (!IsInvoking())
        {
            InvokeRepeating("StartTime", 0f, 1f);
        }
    }
    //设置所以的时间
    public void SetTimeData() 
    {
        SchoolInfoVO _dataVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        nextTl = _dataVO.nextTiLi;
        allTl = _dataVO.allTiLi;
        nextYq = _dataVO.nextYuanQi;
        allYq = _dataVO.allYuanQi;
        if (!IsInvoking())
        {
            InvokeRepeating("StartTime", 0f, 1f);
        }
    }

    /// <summary>
    /// Updates only the camp level label, then makes sure the countdown is running.
    /// </summary>
    public void SetCampLv() 
    {
        UITools.SetUILabel(transform.Find("Info/LabelLevel2"), KindUtil.GetHeroInfo().campLv.ToString());

        if (!IsInvoking())
        {
            InvokeRepeating("StartTime", 0f, 1f);
        }

    }
    /// <summary> 
    /// 点击弟子头像模型 
    /// </summary> 
    /// 
    public void ClickDiZi(game.util.Dictionary data) 
    {
        if (data["pName"] == "Manoeuver")
        {
            GUIManage.Instance.RequestFirstUI(data["pName"].ToString());
            GameObject.Destroy(this.gameObject);
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(data["pName"] + FountController.instance.getInfo(FountController.instance.JiKaiQi));

        }
    }
    
    /// <summary>
    /// Sends OPEN_VIP to the VIP_FACADE facade, then destroys this panel.
    /// </summary>
    private void showVip()
    {
        Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
        GameObject.Destroy(this.gameObject);
    }

    

    
    /// <summary>
    /// Maps quality to a frame sprite name: 0 and 1 give "17", 2 gives "19", 3 gives "18" and 4
    /// gives "16". Any other quality leaves resName as string.Empty.
    /// </summary>
    private void SetUISprite(Transform trans,int quality)
    {
        string resName=string.Empty;
        switch (quality)
        {
            case 0://白
            case 1://白
                resName="17";
                break;
            case 2://绿
                resName="19";
                break;
            case 3://蓝
                resName="18";
                break;
            case 4://紫
                resName="16";
                break;
        }
  
        trans.GetComponent<UISprite>().spriteName = resName;

    }
}
