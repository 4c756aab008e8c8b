/*
 * Drives a VIP window with two views that share one screen. The recharge view lists goods you can
 * buy and up to four gift configs. The privilege view has one row per VIP level. InitData
 * registers the static Instance, resets the view flags and calls UpdateData, which redraws the
 * current and next level sprites and the recharge progress from the player data proxy. showCZInit
 * takes a goods list and rebuilds the recharge rows, whose buttons call sendCreadeOrder, while
 * ShowYueka restyles the 30 row of rows that already exist. showVip builds the privilege rows once
 * after each InitData and wires them to itemBuy and showTip; every row carries its data object in
 * a GUIItem so click handlers can get it back.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using game.facade;
using game.facade.data;
using game.facade.net;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.goods;
using com.game.common.game.model.vo.vip;
using com.game.common.config.configData;

public class VipControl : GUIControl
{
    /// <summary>
    /// Goods list last passed to showCZInit; each entry becomes one recharge row.
    /// </summary>
    List<SC_GoodsVO> S_List;
    /// <summary>
    /// Parent of the recharge rows; its UIGrid component orders them with sort, and showVip empties
    /// it.
    /// </summary>
    public Transform uiGrid;
    /// <summary>
    /// Set once showCZInit has run and cleared again by InitData.
    /// </summary>
    bool isShowCZ = false;
    /// <summary>
    /// Guards showVip so the privilege rows are built only once per InitData; UpdateData refreshes
    /// their buy buttons only while it is true.
    /// </summary>
    bool isShowVip = false;
    /// <summary>
    /// Last flag passed to ShowYueka; showCZInit reads it so rebuilt rows get the same styling as
    /// rows restyled earlier.
    /// </summary>
    bool isYueKa = false;
    /// <summary>
    /// Set by InitData, so Instance stays null until that has run and then returns the most
    /// recently initialised control.
    /// </summary>
    static VipControl vip = null;
    public static VipControl Instance
    {
        get
        {
            return vip;
        }
    }

    void Update()
    {
    }

    protected override void InitData()
    {
        // The screen stays locked for the whole setup and is unlocked only after UpdateData has
        // drawn the level data.
        ScreenlockControler.Instance.LockTheScreen();

        vip = this;
        isShowCZ = false;
        isShowVip = false;
        // Calls InitUI on every script on this GameObject that defines it; DontRequireReceiver
        // stops an error when none does.
        SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
        // The shared callback is optional, so it is invoked only when something has set it.
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }

        Transform type = this.transform.FindChild("VipChongzhiPanel");

        UpdateData();

        ScreenlockControler.Instance.UnlockTheScreen();


    }
    public override void UpdateData(params object[] v)
     {
        ScreenlockControler.Instance.LockTheScreen();
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        // Player data is fetched from the HERO_PLAYER_INFO proxy on each call, so repeated updates
        // show the latest values.
        SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        vipUpdata(sVo);
        // Privilege rows exist only after showVip, so their button states are refreshed only then.
        if (isShowVip)
        {
            updataStatus(sVo);
        }

         ScreenlockControler.Instance.UnlockTheScreen();
    }

    public void showCZ()
    {
        // With charging shut down, nothing is requested and the recharge view stays as it is.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_CHOGNZHI_PANEL);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YUEKA");
    }

    /// <summary>
    /// Restyles only existing rows whose price before the decimal point is exactly 30, e.g. "30.00"
    /// matches but "300.00" does not; false shows the single Sprite and the suffixed label, true
    /// shows the two VIP sprites and the plain "30".
    /// </summary>
    public void ShowYueka(bool flag)
    {
        isYueKa = flag;
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform trans = uiGrid.GetChild(i);
            // Each row must carry an SC_GoodsVO in its GUIItem; any other object type makes this
            // cast throw.
            SC_GoodsVO goods = (SC_GoodsVO)trans.GetComponent<GUIItem>().GameProperty;
            if (goods.moneyNumStr.Split(new char[] { '.' })[0] == "30")
            {
                if (!isYueKa)
                {
                    trans.Find("Sprite").gameObject.SetActive(true);
                    trans.Find("Sprite (vip18)").gameObject.SetActive(false);
                    trans.Find("Sprite (vip20)").gameObject.SetActive(false);
                    UITools.SetUILabel(trans.Find("Button/Label"), "30(月卡)");
                }
                else
                {
                    trans.Find("Sprite").gameObject.SetActive(false);
                    trans.Find("Sprite (vip18)").gameObject.SetActive(true);
                    trans.Find("Sprite (vip20)").gameObject.SetActive(true);
                    UITools.SetUILabel(trans.Find("Button/Label"), "30");
                }
            }
        }
    }

    /// <summary>
    /// 显示充值界面
    /// </summary>
    public void showCZInit(object obj)
    {
        // The argument is only cast, so it must be a List<SC_GoodsVO> or this line throws.
        S_List = (List<SC_GoodsVO>)obj;

        //显示面板CZ 隐藏VIP部分
        this.transform.FindChild("VipChongzhiPanel").gameObject.SetActive(true);
        this.transform.FindChild("ButtonVip").gameObject.SetActive(true);

        transform.FindChild("VipPrivilegePanel").gameObject.SetActive(false);
        transform.FindChild("ButtonChongzhi").gameObject.SetActive(false);

        // All four gift slots are hidden first; only those filled from the gift config list below
        // are shown again.
        for (int i = 1; i < 5; i++)
        {
            transform.FindChild("VipChongzhiPanel/Slot" + i).gameObject.SetActive(false);
        }

        if (!isShowCZ)
        {
            isShowCZ = true;
        }
        Transform type = this.transform.FindChild("VipChongzhiPanel");

        //销毁 对象
        for (int t = 0; t < uiGrid.childCount; t++)
        {
            Destroy(uiGrid.GetChild(t).gameObject);
        }
        for (int i = 0; i < S_List.Count; i++)
        {
            SC_GoodsVO goods = S_List[i];
            //创建面板对象
            Transform temp = (((GameObject)Instantiate(Resources.Load("UI/element/chongzhiItem"))) as GameObject).transform;
            temp.parent = uiGrid;
            // Row names Item0, Item1 and so on follow list order, not price order.
            temp.name = "Item" + i;
            temp.localPosition = Vector3.zero;
            temp.localScale = Vector3.one;

            // Keeps the goods on the row so ShowYueka, sort and sendCreadeOrder can read it back.
            temp.GetComponent<GUIItem>().GameProperty = goods;

            //加充值
            (temp.transform.Find("Label1").GetComponent(typeof(UILabel)) as UILabel).text = "" + goods.goodName;
            (temp.transform.Find("Label2").GetComponent(typeof(UILabel)) as UILabel).text = "" + goods.yuanBaoNum;
            (temp.transform.Find("Button/Label").GetComponent(typeof(UILabel)) as UILabel).text = "" + goods.moneyNumStr.Split(new char[] { '.' })[0];

            // Same 30-row styling as ShowYueka, driven by the current isYueKa flag.
            if (goods.moneyNumStr.Split(new char[] { '.' })[0] == "30")
            {
                if (!isYueKa)
                {
                    temp.Find("Sprite").gameObject.SetActive(true);
                    temp.Find("Sprite (vip18)").gameObject.SetActive(false);
                    temp.Find("Sprite (vip20)").gameObject.SetActive(false);
                    UITools.SetUILabel(temp.Find("Button/Label"), "30(月卡)");
                }
                else
                {
                    temp.Find("Sprite").gameObject.SetActive(false);
                    temp.Find("Sprite (vip18)").gameObject.SetActive(true);
                    temp.Find("Sprite (vip20)").gameObject.SetActive(true);
                    UITools.SetUILabel(temp.Find("Button/Label"), "30");
                }
            }

            // The prefab's button already carries a UIButtonMessage; pointing it here makes a
            // click call sendCreadeOrder with the button's GameObject.
            UIButtonMessage mes = temp.transform.Find("Button").gameObject.GetComponent<UIButtonMessage>();
            mes.target = this.gameObject;
            mes.functionName = "sendCreadeOrder";
        }
        // Hands sort to the grid as its custom ordering and flags a reposition.
        uiGrid.GetComponent<UIGrid>().sortByCustom = sort;
        uiGrid.GetComponent<UIGrid>().repositionNow = true;

        List<LiBaoJiangliConfig> list = LiBaoJiangliConfigData.GetSelf().GetAllLibao();
        if (list != null && list.Count > 0)
        {
            // Gift configs are ordered by ascending id, so the same configs land in the same
            // slots.
            list.Sort(delegate(LiBaoJiangliConfig oneconfig1,LiBaoJiangliConfig oneconfig2)
            {
                return oneconfig1.id - oneconfig2.id;
            });
            
            // Fills at most four slots, Slot1 to Slot4; with six configs only the four lowest ids
            // are shown.
            for (int i = 0; i < list.Count && (i + 1)  < 5; i++)
            {
                Transform temp = transform.FindChild("VipChongzhiPanel/Slot" + (i + 1));
                temp.gameObject.SetActive(true);
                // A null entry leaves its slot visible but with the prefab's default content.
                if (list[i] != null)
                {
                    UITools.SetUISprite(temp.Find("pinji"), list[i].qualityLevel);
                    UITools.SetUITexture(temp.Find("Texture"), "Icons/icon/" + list[i].iconName);
                    UITools.SetUILabel(temp.Find("name"), list[i].Name);
                }
            }
        }
    }

    /// <summary>
    /// Overwritten by each recharge click with the goods being ordered; being public and static, it
    /// can be read outside this control after the request.
    /// </summary>
    public static SC_GoodsVO CurrentGoods = null;
    public void sendCreadeOrder(GameObject obj)
    {
        // obj is the row's Button child, so the goods sit on its parent's GUIItem.
        SC_GoodsVO goods = (SC_GoodsVO)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
        CurrentGoods = goods;
        // The order request carries the goods id under SP_Id and a fixed quantity of 1.
        Dictionary dic = new Dictionary();
        dic.Add("SP_Id", goods.goodId);
        dic.Add("num", 1);
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GET_ORDERMSG, dic);
    }

    public void showVip()
    {
        // Recharge rows are removed whenever the privilege view is shown, so showing the recharge
        // view again needs another showCZInit.
        for (int t = 0; t < uiGrid.childCount; t++)
        {
            Destroy(uiGrid.GetChild(t).gameObject);
        }
        transform.FindChild("VipChongzhiPanel").gameObject.SetActive(false);
        transform.FindChild("ButtonVip").gameObject.SetActive(false);
        transform.FindChild("VipPrivilegePanel").gameObject.SetActive(true);
        transform.FindChild("ButtonChongzhi").gameObject.SetActive(true);
        // Rows are built only on the first call after InitData; later calls only switch panels.
        if (!isShowVip)
        {
            isShowVip = true;
            SchoolInfoVO sVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            // vipList is read with keys 0 to Count-1 below, so its keys must be exactly those
            // integers or the lookup throws.
            Dictionary<int, VipInfoVO> list = sVo.vipList;
            GameObject itemPfb = (GameObject)Resources.Load("UI/VipItem");
            GameObject VIPInfoItem = (GameObject)Resources.Load("UI/element/VIPInfoItem");
            for (int i = 0; i < list.Count; i++)
            {
                Transform temp = ((GameObject.Instantiate(itemPfb)) as GameObject).transform;
                temp.parent = transform.FindChild("VipPrivilegePanel/DraggablePanel/UIGrid");
                // The vip_ index name is how updataStatus finds this row again.
                temp.name = "vip_" + i;
                temp.GetComponent<GUIItem>().GameProperty = list[i];
                // The buy button and the gift slot get new UIButtonMessage components that route
                // clicks to itemBuy and showTip.
                UIButtonMessage mes = temp.FindChild("Tab/ButtonBuy").gameObject.AddComponent(typeof(UIButtonMessage)) as UIButtonMessage;
                mes.target = this.gameObject;
                mes.functionName = "itemBuy";

                UIButtonMessage mesHandOut = temp.Find("Slot").gameObject.AddComponent(typeof(UIButtonMessage)) as UIButtonMessage;
                mesHandOut.target = this.gameObject;
                mesHandOut.functionName = "showTip";

                temp.localPosition = -Vector3.one;
                temp.localScale = Vector3.one;
                // Levels of 10 or more are drawn as two digit sprites, e.g. 15 puts 1 in
                // Level1/Level2 and 5 in Level11/Level22; single digits hide the second sprites.
                if (list[i].viplevel < 10)
                {
                    (temp.FindChild("Level1").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel);
                    temp.FindChild("Level11").gameObject.SetActive(false);
                    (temp.FindChild("Level2").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel);
                    temp.FindChild("Level22").gameObject.SetActive(false);
                }
                else
                {
                    (temp.FindChild("Level1").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel / 10);
                    (temp.FindChild("Level11").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel % 10);
                    (temp.FindChild("Level2").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel / 10);
                    (temp.FindChild("Level22").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(list[i].viplevel % 10);
                }

                UITools.SetUILabel(temp.FindChild("Label1"), "" + list[i].goldadd);
                // The goods config for the level's gift box supplies the slot label, quality
                // sprite and count text.
                GoodsData data = GoodsConfigData.getSelf().getGoodsData(list[i].boxid);

                UITools.SetUITexture(temp.FindChild("Slot/Texture"), "Icons/icon/VIPX");
                Debug.LogError(data.icon2.Substring(3, data.icon2.Length - 3) + "<<<<<<<<<<<<<<<<<");
                // The label shows icon2 without its first three characters, so icon2 must be at
                // least three characters long.
                UITools.SetUILabel(temp.Find("Slot/LabelVipLevel"), data.icon2.Substring(3, data.icon2.Length - 3));

                Debug.LogError(data.icon2 + "<<<<<<<<<<<<<<<<<<<<");

                UITools.SetUISprite(temp.FindChild("Slot/Sprite (MPXX0037)"), data.quality);
                UITools.SetUILabel(temp.FindChild("Label2"), data.gaiShu);
                UITools.SetUILabel(temp.FindChild("Label3"), "" + list[i].boxYuanJia);

                UITools.SetUILabel(temp.FindChild("Label4"), "" + list[i].boxTeJia);

                // Each description line in the level's VipData becomes one VIPInfoItem in the
                // row's own nested grid.
                VipData vData = VipConfigData.getSelf().getVipData(list[i].viplevel);
                for (int j = 0; j < vData.des.Count; j++)
                {
                    Transform temp1 = ((GameObject)GameObject.Instantiate(VIPInfoItem)).transform;
                    temp1.parent = temp.FindChild("DraggablePanel/UIGrid");
                    temp1.localPosition = Vector3.zero;
                    temp1.localScale = Vector3.one;
                    UITools.SetUILabel(temp1.FindChild("Label1"), vData.des[j]);
                }

            }
            // Buy buttons are set from giftStatus right after building, so the new rows start in
            // the right state.
            updataStatus(sVo);

        }

        // The recharge button is hidden again when charging is shut down, even though it was
        // enabled above.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            transform.FindChild("ButtonChongzhi").gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Maps one digit from 0 to 9 to a sprite name; any other value falls to the default, which
    /// matches 0, so callers split levels of 10 or more into tens and units first.
    /// </summary>
    string getVipLevelSpriteName(int level)
    {
        switch (level)
        {
            case 0:
                return "41";
            case 1:
                return "32";
            case 2:
                return "33";
            case 3:
                return "36";
            case 4:
                return "35";
            case 5:
                return "37";
            case 6:
                return "39";
            case 7:
                return "38";
            case 8:
                return "34";
            case 9:
                return "40";
            default:
                return "41";

        }
    }

    /// <summary>
    /// Shows one of three buttons per row by giftStatus: 0 shows ButtonBuyed1, 1 shows the buy
    /// button and any other value shows ButtonBuyed2; rows not yet built are skipped.
    /// </summary>
    void updataStatus(SchoolInfoVO sVo)
    {
        Dictionary<int, VipInfoVO> list = sVo.vipList;
        for (int i = 0; i < list.Count; i++)
        {
            Transform temp = transform.FindChild("VipPrivilegePanel/DraggablePanel/UIGrid/vip_" + i);
            if (temp != null)
            {
                if (list[i].giftStatus == 0)
                {
                    temp.FindChild("Tab/ButtonBuy").gameObject.SetActive(false);
                    temp.FindChild("Tab/ButtonBuyed1").gameObject.SetActive(true);
                    temp.FindChild("Tab/ButtonBuyed2").gameObject.SetActive(false); //已购买
                }
                else if (list[i].giftStatus == 1)
                {
                    temp.FindChild("Tab/ButtonBuy").gameObject.SetActive(true);
                    temp.FindChild("Tab/ButtonBuyed1").gameObject.SetActive(false);
                    temp.FindChild("Tab/ButtonBuyed2").gameObject.SetActive(false); //已购买

                }
                else
                {
                    temp.FindChild("Tab/ButtonBuy").gameObject.SetActive(false);
                    temp.FindChild("Tab/ButtonBuyed1").gameObject.SetActive(false);
                    temp.FindChild("Tab/ButtonBuyed2").gameObject.SetActive(true); //已购买
                }
            }
        }

    }

    public void vipUpdata(SchoolInfoVO sVo)
    {
        // The current level uses one sprite below 10 and two digits otherwise, with CurrentLevel2
        // turned on or off to match.
        if (sVo.vipLvl < 10)
        {
            (this.transform.FindChild("CurrentLevel").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(sVo.vipLvl);
            this.transform.FindChild("CurrentLevel2").gameObject.SetActive(false);
        }
        else
        {
            (this.transform.FindChild("CurrentLevel").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(sVo.vipLvl / 10);
            this.transform.FindChild("CurrentLevel2").gameObject.SetActive(true);
            (this.transform.FindChild("CurrentLevel2").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(sVo.vipLvl % 10);

        }
        // The next level is current plus one; e.g. level 9 gives 10, drawn as 1 in UpgradeLevel
        // and 0 in UpgradeLevel2.
        int level = sVo.vipLvl + 1;
        if (level < 10)
        {
            (this.transform.FindChild("UpgradeLevel").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(level);
            this.transform.FindChild("UpgradeLevel2").gameObject.SetActive(false);
        }
        else
        {
            (this.transform.FindChild("UpgradeLevel").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(level / 10);
            this.transform.FindChild("UpgradeLevel2").gameObject.SetActive(true);
            (this.transform.FindChild("UpgradeLevel2").GetComponent(typeof(UISprite)) as UISprite).spriteName = getVipLevelSpriteName(level % 10);
        }
        UITools.SetUILabel(this.transform.FindChild("Number"), "" + sVo.getUpLevelGold);
        (this.transform.FindChild("Progress Bar").GetComponent(typeof(UISlider)) as UISlider).sliderValue = (float)sVo.chongZhiGold / (float)(sVo.chongZhiGold + sVo.getUpLevelGold);
        UITools.SetUILabel(this.transform.FindChild("Progress Bar/Label"), sVo.chongZhiGold + "/" + (sVo.chongZhiGold + sVo.getUpLevelGold));
    }



    void itemBuy(GameObject gameObj)
    {
        // The buy button sits at Tab/ButtonBuy, so the row holding the VipInfoVO is two parents
        // up.
        GUIItem item = gameObj.transform.parent.parent.GetComponent<GUIItem>();
        // Clicks on a row without data are ignored.
        if (item != null && item.GameProperty != null)
        {
            VipInfoVO info = (VipInfoVO)item.GameProperty;
            // The request identifies the box only by the row's VIP level.
            NetFacade.GetInstance().SendNotification("VIP_BUY_BOX", info.viplevel);
        }
    }

    void showTip(GameObject gameObj)
    {
        Debug.Log("showTip------------->>>" + gameObj.name);
        // The slot is a direct child of the row, so one parent up holds the VipInfoVO.
        Transform item = gameObj.transform.parent;
        VipInfoVO info = (VipInfoVO)item.GetComponent<GUIItem>().GameProperty;
        GoodsData data = GoodsConfigData.getSelf().getGoodsData(info.boxid);
        // The tip combines the box goods' effect1 with the info FountController returns for its
        // GuanBin value.
        GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin), data.effect1);
        GiftBagControl.Instance.show();
    }

    protected override void Close()
    {
        base.Close();

    }

    /// <summary>
    /// Orders rows by the integer part of their price string, ascending, e.g. "6.00" before "30.00"
    /// before "68.00"; it sorts the passed list in place and returns it, and a non-numeric integer
    /// part makes int.Parse throw.
    /// </summary>
    private List<Transform> sort(ref List<Transform> trans)
    {
        trans.Sort(delegate(Transform a, Transform b)
        {
            SC_GoodsVO one = (SC_GoodsVO)a.GetComponent<GUIItem>().GameProperty;
            SC_GoodsVO two = (SC_GoodsVO)b.GetComponent<GUIItem>().GameProperty;
            int aa = int.Parse(one.moneyNumStr.Split(new char[] { '.' })[0]);
            int bb = int.Parse(two.moneyNumStr.Split(new char[] { '.' })[0]);
            return aa.CompareTo(bb);
        });
        return trans;
    }


}
