/*
 * Drives the disciple cultivation panel: it shows one hero's mood value and icon, success rate,
 * the school's reputation, and the hero's base and special attribute bonuses, and it lets the
 * player use or buy items that raise mood or success rate. Start sets the singleton and loads the
 * config and player data, and ChangeRole then fills the panel for a hero. The item popup is
 * cloned, filled by xiulianDaoJuFunction, and calls back UseDaoJu or ShopDaoJuGoods, which send
 * network notifications. toXiuLianUI snapshots the hero's attributes and sets isInit, so the next
 * OnEnable refreshes and queues one floating effect per raised attribute for UpEeffect to play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game.facade.data;
using game.model.proxy;
using PureMVC.Patterns;
using game.model.vo;
using game.model.vo.goods;
using game.util;
using System;
using com.game.common.config.configData;
using game.model.vo.HeroPlayer;
using game.facade.net;
using game.facade;

public class XiuLianControl : MonoBehaviour
{
    /// <summary>
    /// Set by Start, or by ChangeRole if that runs first, and cleared in OnDestroy.
    /// </summary>
    public static XiuLianControl instance;
    /// <summary>
    /// Mood config keyed by mood state, the same value UITools.getXinQingZhuangTai returns;
    /// diziXinQingDesc reads it.
    /// </summary>
    Dictionary<int, XiuLianXinQingData> xiuLianXinQingDataDic;
    Dictionary<int, GoodsData> goodsXinQingDic = new Dictionary<int, GoodsData>();//心情道具修炼成功率物品类别
    Dictionary<int, GoodsData> goodsCGLDic = new Dictionary<int, GoodsData>();//修炼道具修炼成功率物品类别
    /// <summary>
    /// Owned goods keyed by goods id, limited to ids present in goodsXinQingDic or goodsCGLDic;
    /// rebuilt by getXiulianGoodsVOData.
    /// </summary>
    Dictionary<int, GoodsVO> goodsVODic = new Dictionary<int, GoodsVO>();
    /// <summary>
    /// Shop entries keyed by goods id; ShopDaoJuGoods reads the entry's id and zkPrice.
    /// </summary>
    Dictionary<int, ShopData> shopConfigDic;
    SchoolInfoVO schoolInfoVO;
    HeroPlayerInfoVO currentDiziVO;
    /// <summary>
    /// Set by toXiuLianUI before it opens the cultivation UI and consumed by the next OnEnable.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Base bonus names keyed by zengjialeixing, which is also the name given to each base slot
    /// node.
    /// </summary>
    Dictionary<string, string> xiulianJcZengJiaDic;
    /// <summary>
    /// Special bonus titles (desc) keyed by zengjialeixing.
    /// </summary>
    Dictionary<string, string> xiulianTsZengJiaDic;
    /// <summary>
    /// Special bonus descriptions (zengjiamiaoshu) for the same keys, used as effect names in
    /// XiuLianUpEeffect.
    /// </summary>
    Dictionary<string, string> xiulianTsZhengJiaEffectDic;
    /// <summary>
    /// Each value names a child of XinQingUI that has Yes and No children; xinqingIcon toggles
    /// them.
    /// </summary>
    List<int> xinqingZhuangTais = new List<int>() { 1, -5, -10, -15, -20 };
    /// <summary>
    /// 0 selects success-rate items and 1 selects mood items; it is kept so that
    /// xiaoLianDaoJuClient can refill the same list after a use.
    /// </summary>
    private int xiulianDaojuType;
    private bool isEnable = true;
    /// <summary>
    /// Attribute values by attribute id, copied before the cultivation UI opens and compared after
    /// return.
    /// </summary>
    Dictionary<int, string> xiulianBeforeHero = new Dictionary<int, string>();
    /// <summary>
    /// Effect payloads waiting to be shown; UpEeffect takes them from the front.
    /// </summary>
    List<Dictionary> shuxingUpList = new List<Dictionary>();
    void OnEnable()
    {
        isEnable = true;
        // Runs only when returning from toXiuLianUI: it reloads the hero, then diffs against the
        // snapshot and clears it so the next return starts fresh.
        if (isInit)
        {
            isInit = false;
            UpdateData();
            XiuLianUpEeffect(xiulianBeforeHero, currentDiziVO);
            xiulianBeforeHero.Clear();

        }
        // The guide check runs on every enable, not only the first.
        StartCoroutine("guideCheck");
    }
    void Start()
    {
       
        // Only the first instance loads data; a later duplicate keeps the existing singleton and
        // skips setup.
        if (instance == null)
        {
            instance = this;
            getInitData();
            diziXiuLianShuXingInit();
        }
    }
    void OnDestroy()
    {
        instance = null;
    }

    private void getInitData()
    {
        
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        // Item categories must be built before the owned goods, because getXiulianGoodsVOData
        // keeps only ids found in them.
        getXiulianGoodsData(GoodsConfigData.getSelf().getGoodsData());
        getXiulianGoodsVOData(schoolInfoVO.goodsList);
        xiuLianXinQingDataDic = XiuLianXinQingConfigData.getSelf().getXiuLianXinQingData();
        shopConfigDic = ShopConfigData.getSelf().dicForGoodsId;
    } 
    /// <summary>
    /// 道具使用发来消息后再 更新道具显示
    /// </summary>
    /// <param name="goodsVOs"></param>
    private void getXiulianGoodsVOData(Dictionary<int, GoodsVO> goodsVOs)
    {
        if (goodsVOs != null)
        {
            if (goodsVODic.Count > 0)
            {
                goodsVODic.Clear();
            }
            // The owned list is re-keyed by goods id; when two entries share an id, the first one
            // is kept.
            Dictionary<int, GoodsVO> goodsd = new Dictionary<int, GoodsVO>();//以物品ID 为key
            foreach (KeyValuePair<int, GoodsVO> kv in goodsVOs)
            {
                if (!goodsd.ContainsKey(kv.Value.id))
                {
                    goodsd.Add(kv.Value.id, kv.Value);
                }
            }
            // Only goods in the two item categories are copied, so goods the player lacks get no
            // entry at all.
            foreach (KeyValuePair<int, GoodsData> xinqing in goodsXinQingDic)
            {
                if (goodsd.ContainsKey(xinqing.Value.id))
                {
                    goodsVODic[xinqing.Value.id] = goodsd[xinqing.Value.id];
                }
            }
            foreach (KeyValuePair<int, GoodsData> cgl in goodsCGLDic)
            {
                if (goodsd.ContainsKey(cgl.Value.id))
                {
                    goodsVODic[cgl.Value.id] = goodsd[cgl.Value.id];
                }
            }
        }


    }
    /// <summary>
    /// effect1 "9" marks mood items and "10" marks success-rate items; any other goods are ignored,
    /// and repeated ids keep the first entry.
    /// </summary>
    private void getXiulianGoodsData(Dictionary<int, GoodsData> goodsConfigs)
    {
        if (goodsConfigs != null)
        {
            foreach (KeyValuePair<int, GoodsData> kv in goodsConfigs)
            {
                //心情道具
                if (kv.Value.effect1 == "9")
                {
                    if (!goodsXinQingDic.ContainsKey(kv.Value.id))
                    {
                        goodsXinQingDic.Add(kv.Value.id, kv.Value);
                    }
                    //修炼成功率道具
                }
                else if (kv.Value.effect1 == "10")
                {
                    if (!goodsCGLDic.ContainsKey(kv.Value.id))
                    {
                        goodsCGLDic.Add(kv.Value.id, kv.Value);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 心情值
    /// </summary>
    /// <param name="daojuXiulianSucced"></param>
    public void xiaoLianDaoJuClient(bool daojuXiulianSucced)
    {
        // Reloads player data after an item use and redraws the current hero, found again by
        // showId, before refilling the popup.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        getXiulianGoodsVOData(schoolInfoVO.goodsList);
        if (currentDiziVO != null)
        {
            if (schoolInfoVO.diZiList.ContainsKey(currentDiziVO.showId))
            {
                ChangeRole(schoolInfoVO.diZiList[currentDiziVO.showId]);
            }
        }
        if (daojuXiulianSucced)
        {
            // Toasts appear only while the panel is enabled.
            if (xiulianDaojuType == 0 && isEnable)
            {
                SystemInfoControl.Instance.ShowInfo("亲，增加修炼成功率成功!");
            }
            else if (xiulianDaojuType == 1 && isEnable)
            {
                SystemInfoControl.Instance.ShowInfo("亲，增加修炼心情值成功!");
            }
        }
        // Refills the open popup so item counts match the new holdings; if the popup is gone,
        // xiulianDaoJuFunction finds nothing to fill.
        xiulianDaoJuFunction(xiulianDaojuType, getGoodsData(xiulianDaojuType), goodsVODic, shopConfigDic, currentDiziVO);

    }
    /// <summary>
    /// Any type other than 0 or 1 yields null.
    /// </summary>
    private Dictionary<int, GoodsData> getGoodsData(int daojuType)
    {
        switch (daojuType)
        {
            case 0:
                return goodsCGLDic;
            case 1:
                return goodsXinQingDic;
            default:
                return null;
        }
    }
    public void UseDaoJu(GameObject buttonGo)
    {
        if (buttonGo.GetComponent<GUIItem>() != null)
        {
            if (buttonGo.GetComponent<GUIItem>().GameProperty != null)
            {
                // The goods id comes from the clicked button's GUIItem.GameProperty, read as
                // GoodsData, and is sent with the current hero's showId and id.
                XiuLianDaoJuNetWork DaoJuNetWork = new XiuLianDaoJuNetWork(currentDiziVO.showId, currentDiziVO.id, (buttonGo.GetComponent<GUIItem>().GameProperty as GoodsData).id);
                NetFacade.GetInstance().SendNotification("XiuLian_DaoJu", DaoJuNetWork);
            }
        }
    }

    public void xiuLianNetUp()
    {
    }
    /// <summary>
    /// 刷新数据 没做动画
    /// </summary>
    /// <param name="hero"></param>
    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        // Initializes here as well, in case ChangeRole is called before Start has run.
        if (instance == null)
        {
            instance = this;
            getInitData();
            diziXiuLianShuXingInit();
        }
        currentDiziVO = hero;
        // The raw mood value becomes a state, and that state picks both the icon and the
        // description.
        int value = UITools.getXinQingZhuangTai(currentDiziVO.diziXiuLian.xinQing);
        xinqingIcon(value, this.transform.FindChild("XinQingUI"));
        UITools.SetUILabel(this.transform.FindChild("LabelXinQingValue"), hero.diziXiuLian.xinQing.ToString());
        UITools.SetUILabel(this.transform.FindChild("LabelXinQingDesc"), diziXinQingDesc(value, xiuLianXinQingDataDic));

        // Reputation is read from the school data, not from the hero.
        UITools.SetUILabel(this.transform.FindChild("LabelValue1"), schoolInfoVO.ShengWang.ToString());
        UITools.SetUILabel(this.transform.FindChild("LabelValue2"), hero.diziXiuLian.chengGongLv + "%");
        diziXiuLianShuXing(hero);

    }
    private IEnumerator guideCheck()
    {
        yield return new WaitForSeconds(0.2f);
        // Each guide step shows only when it is the current guide index and its DataManager flag
        // is 0; the check waits 0.2 seconds after enable.
        if (GuideManager.NowIndex == 107 && DataManager.GetGuild("107") == 0)
        {
            GuideManager.Instance.showGuide(107, transform.FindChild("ButtonXiulian").gameObject, Vector2.zero, Vector3.zero);
        }
        if (GuideManager.NowIndex == 113 && DataManager.GetGuild("113") == 0)
        {
            GuideManager.Instance.showGuide(113, GUIManage.Instance.transform.FindChild("diziAboutUI(Clone)/diziIntroduceUI").gameObject, Vector2.zero, Vector3.zero);
        }
    }
    /// <summary>
    /// A config entry whose zengjiamiaoshu is longer than "同步" (two characters) counts as a special
    /// bonus; any other entry counts as a base bonus, and the first entry per zengjialeixing wins.
    /// Slots named "1", "2", … are then renamed to those keys in dictionary order. For example,
    /// with 3 title children and 5 base types, only the first 3 types get slots.
    /// </summary>
    private void diziXiuLianShuXingInit()
    {
        xiulianJcZengJiaDic = new Dictionary<string, string>();
        xiulianTsZengJiaDic = new Dictionary<string, string>();
        xiulianTsZhengJiaEffectDic = new Dictionary<string, string>();
        foreach (XiuLianData xiulian in XiuLianConfigData.getSelf().getXiiuLianDataDic().Values)
        {
            if (xiulian.zengjiamiaoshu.Length > "同步".Length)
            {
                if (!xiulianTsZengJiaDic.ContainsKey(xiulian.zengjialeixing))
                {
                    xiulianTsZengJiaDic.Add(xiulian.zengjialeixing, xiulian.desc);
                    xiulianTsZhengJiaEffectDic.Add(xiulian.zengjialeixing, xiulian.zengjiamiaoshu);
                }
            }
            else
            {
                if (!xiulianJcZengJiaDic.ContainsKey(xiulian.zengjialeixing))
                {
                    xiulianJcZengJiaDic.Add(xiulian.zengjialeixing, xiulian.zengjiamiaoshu);
                }
            }
        }

        int childCount = transform.FindChild("ShuXingJcTitle").childCount;
        int i = 1;
        foreach (var kv in xiulianJcZengJiaDic)
        {
            if (i <= childCount)
            {
                UITools.SetUILable5(transform.FindChild("ShuXingJcTitle/" + i), kv.Value + "+", "[000000]");
                // Renaming lets diziXiuLianShuXing find slots by attribute key, but after it the
                // numbered paths no longer exist; Start and ChangeRole call this only while
                // instance is null.
                transform.FindChild("ShuXingJcTitle/" + i).name = kv.Key;
                UITools.SetUILable5(transform.FindChild("ShuXingJcValue/" + i), "0", "[000000]");
                transform.FindChild("ShuXingJcValue/" + i).name = kv.Key;
            }
            else
            {
                break;
            }
            i++;
        }
        childCount = transform.FindChild("ShuXingTsTitle").childCount;
        i = 1;
        foreach (var kv in xiulianTsZengJiaDic)
        {
            if (i <= childCount)
            {
                UITools.SetUILable5(transform.FindChild("ShuXingTsTitle/" + i), kv.Value + "(%)+", "[000000]");
                transform.FindChild("ShuXingTsTitle/" + i).name = kv.Key;
                UITools.SetUILable5(transform.FindChild("ShuXingTsValue/" + i), "0", "[000000]");
                transform.FindChild("ShuXingTsValue/" + i).name = kv.Key;
            }
            else
            {
                break;
            }
            i++;
        }

    }
    /// <summary>
    /// 弟子修炼属性 状态
    /// </summary>
    private void diziXiuLianShuXing(HeroPlayerInfoVO hero)
    {
        // Resets every slot to an empty black title and a black "0" value before writing the
        // hero's attributes in green.
        Transform tras = transform.FindChild("ShuXingJcTitle");
        for (int i = 0, max = tras.childCount; i < max; i++)
        {
            UITools.SetUILable5(tras.GetChild(i), string.Empty, "[000000]");
        }
        tras = transform.FindChild("ShuXingTsTitle");
        for (int i = 0, max = tras.childCount; i < max; i++)
        {
            UITools.SetUILable5(tras.GetChild(i), string.Empty, "[000000]");
        }
        tras = transform.FindChild("ShuXingJcValue");
        for (int i = 0, max = tras.childCount; i < max; i++)
        {
            UITools.SetUILable5(tras.GetChild(i), "0", "[000000]");
        }
        tras = transform.FindChild("ShuXingTsValue");
        for (int i = 0, max = tras.childCount; i < max; i++)
        {
            UITools.SetUILable5(tras.GetChild(i), "0", "[000000]");
        }
        // Each attribute id maps to a config key; a key with no base or special slot, or an id
        // with no config entry, is only logged.
        if (hero.diziXiuLian != null && hero.diziXiuLian.shuXingDic != null && hero.diziXiuLian.shuXingDic.Count > 0)
        {
            ShuXingJianSuoData shuxingJiansuoData = null;
            foreach (KeyValuePair<int, string> kv in hero.diziXiuLian.shuXingDic)
            {
                shuxingJiansuoData = ShuXingJianSuoConfigData.getSelf().getShuXingIdData(kv.Key);

                if (shuxingJiansuoData != null)
                {
                    if (xiulianJcZengJiaDic.ContainsKey(shuxingJiansuoData.key))
                    {
                        UITools.SetUILable5(transform.FindChild("ShuXingJcValue/" + shuxingJiansuoData.key), kv.Value, "[238e23]");
                        UITools.SetUILable5(transform.FindChild("ShuXingJcTitle/" + shuxingJiansuoData.key), string.Empty, "[238e23]");
                    }
                    else if (xiulianTsZengJiaDic.ContainsKey(shuxingJiansuoData.key))
                    {
                        UITools.SetUILable5(transform.FindChild("ShuXingTsValue/" + shuxingJiansuoData.key), kv.Value, "[238e23]");
                        UITools.SetUILable5(transform.FindChild("ShuXingTsTitle/" + shuxingJiansuoData.key), string.Empty, "[238e23]");
                    }
                    else
                    {
                        Debug.LogError("shuxingJiansuoData  lable null  " + shuxingJiansuoData.key);
                    }
                }
                else
                {
                    Debug.LogError("shuxingJiansuoData  null " + kv.Value);
                }
            }
        }
    }
    /// <summary>
    /// Shows Yes for the state that matches index and No for every other state; an index not in the
    /// list leaves all states on No.
    /// </summary>
    private void xinqingIcon(int index, Transform trans)
    {
        foreach (int xinqing in xinqingZhuangTais)
        {
            if (xinqing == index)
            {
                trans.FindChild(xinqing + "/Yes").gameObject.SetActive(true);
                trans.FindChild(xinqing + "/No").gameObject.SetActive(false);
            }
            else
            {
                trans.FindChild(xinqing + "/Yes").gameObject.SetActive(false);
                trans.FindChild(xinqing + "/No").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Returns an empty string when the table is missing or has no entry for the state.
    /// </summary>
    private string diziXinQingDesc(int xinqingZhuangTai, Dictionary<int, XiuLianXinQingData> xiulianXinQing)
    {
        if (xiulianXinQing == null || !xiulianXinQing.ContainsKey(xinqingZhuangTai))
        {
            return string.Empty;
        }
        return xiulianXinQing[xinqingZhuangTai].desc;
    }
    /// <summary>
    /// Same lookup as diziXinQingDesc, but it returns the title.
    /// </summary>
    private string diziXinQingTitle(int xinqingZhuangTai, Dictionary<int, XiuLianXinQingData> xiulianXinQing)
    {
        if (xiulianXinQing == null || !xiulianXinQing.ContainsKey(xinqingZhuangTai))
        {
            return string.Empty;
        }
        return xiulianXinQing[xinqingZhuangTai].title;
    }
    /// <summary>
    /// Does nothing while viewing another player's disciple; otherwise it opens the popup in
    /// mood-item mode.
    /// </summary>
    private void XinQingDaoJu()
    {
        if (isOther())
        {
            return;
        }
        xiulianDaojuType = 1;
        // The clone must be named TipsDaoJuYong, because xiulianDaoJuFunction finds it with
        // GameObject.Find.
        Transform TipsDaoJuYong = cloneTransform(Resources.Load("UI/Tips/TipsDaoJuYong") as GameObject,
           GameObject.Find("UI").transform, "TipsDaoJuYong", new Vector3(0, 0, -20), Vector3.one);
        xiulianDaoJuFunction(xiulianDaojuType, getGoodsData(xiulianDaojuType), goodsVODic, shopConfigDic, currentDiziVO);

    }
    private void ChengGongLvDaoJu()
    {
        if (isOther())
        {
            return;
        }
        xiulianDaojuType = 0;
        Transform TipsDaoJuYong = cloneTransform(Resources.Load("UI/Tips/TipsDaoJuYong") as GameObject,
             GameObject.Find("UI").transform, "TipsDaoJuYong", new Vector3(0, 0, -20), Vector3.one);
        xiulianDaoJuFunction(xiulianDaojuType, getGoodsData(xiulianDaojuType), goodsVODic, shopConfigDic, currentDiziVO);
    }



    /// <summary>
    /// The parent is set before the local position and scale, so both are relative to the new
    /// parent.
    /// </summary>
    Transform cloneTransform(GameObject go, Transform parentTrans, string name, Vector3 position, Vector3 scale)
    {
        Transform temp = (GameObject.Instantiate(go) as GameObject).transform;
        temp.parent = parentTrans;
        temp.name = name;
        temp.localPosition = position;
        temp.localScale = scale;
        return temp;
    }
    /// <summary>
    /// 通过类型弹出不同的 物品
    /// </summary>
    /// <param name="daojuType"></param>
    /// <param name="goodsData"></param>
    /// <param name="goodsVODic"></param>
    /// <param name="shopConfigDic"></param>
    /// <param name="heroInfoVO"></param>
    private void xiulianDaoJuFunction(int daojuType, Dictionary<int, GoodsData> goodsData, Dictionary<int, GoodsVO> goodsVODic,
        Dictionary<int, ShopData> shopConfigDic, HeroPlayerInfoVO heroInfoVO)
    {
        // The popup's buttons call ShopDaoJuGoods or UseDaoJu on this gameObject by name; a type
        // other than 0 or 1 leaves the popup unfilled.
        if (daojuType == 0)
        {
            if (GameObject.Find("TipsDaoJuYong") != null)
            {
                GameObject.Find("TipsDaoJuYong").GetComponent<DaoJuYongControl>().InitAndData("恢复状态", "当前修炼成功率:  " + heroInfoVO.diziXiuLian.chengGongLv + "%", goodsData, gameObject, "ShopDaoJuGoods", "UseDaoJu");
            }
        }
        else if (daojuType == 1)
        {
            if (GameObject.Find("TipsDaoJuYong") != null)
            {
                GameObject.Find("TipsDaoJuYong").GetComponent<DaoJuYongControl>().InitAndData("恢复心情状态", "当前心情状态:  " + heroInfoVO.diziXiuLian.xinQing, goodsData, gameObject, "ShopDaoJuGoods", "UseDaoJu");
            }
        }
    }
    public void ShopDaoJuGoods(GameObject buttonGo)
    {
        if (buttonGo.GetComponent<GUIItem>() != null)
        {
            if (buttonGo.GetComponent<GUIItem>().GameProperty != null)
            {
                GoodsData currentgoods = buttonGo.GetComponent<GUIItem>().GameProperty as GoodsData;
                schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
                // Buys one unit only if the shop sells the item and the player's yuanBao covers
                // zkPrice; otherwise, even when the item is not sold, the shortage popup opens.
                if (shopConfigDic.ContainsKey(currentgoods.id) && schoolInfoVO.yuanBao >= shopConfigDic[currentgoods.id].zkPrice)
                {
                    Dictionary obj = new Dictionary();
                    obj["SP_Id"] = shopConfigDic[currentgoods.id].id;
                    obj["num"] = 1;
                    obj["type"] = 1;
                    NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, obj);
                }
                else
                {
                    YuanBaoBuZu(buttonGo);
                }
            }
        }
    }
    private void YuanBaoBuZu(GameObject go)
    {
        Transform wupingBuzu = cloneTransform(Resources.Load("UI/Tips/WuPinBuZu") as GameObject,
       GameObject.Find("UI").transform, "WuPinBuZu", new Vector3(0, 0, -40), Vector3.one);
        // The shortage popup's confirm button calls YuanbaoBuzu on this gameObject.
        wupingBuzu.GetComponent<WuPinBuZu>().InitData("元宝不足", "元宝不足,充充值吧 !", gameObject, "YuanbaoBuzu", null, "前往充值");
    }
    /// <summary>
    /// 元宝不足 去充值
    /// </summary>
    /// <param name="go"></param>
    public void YuanbaoBuzu(GameObject go)
    {
        // Does nothing while charging is shut down; otherwise it closes both popups and switches
        // to the VIP screen's recharge view.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }
        if (GameObject.Find("WuPinBuZu") != null)
        {
            UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
        }
        if (GameObject.Find("TipsDaoJuYong") != null)
        {
            UITools.destroyGameObject(GameObject.Find("TipsDaoJuYong"));
        }
        GUIManage.Instance.HideRequestUI(null);
        GUIManage.Instance.RequestFirstUI2("VipUI");
        VipControl.Instance.showCZ();
    }
    /// <summary>
    /// 购买道具成功
    /// </summary>
    public void ShopGoodsSucced()
    {
        if (isEnable)
            SystemInfoControl.Instance.ShowInfo("购买成功!");
    }

    /// <summary>
    /// Clearing isEnable makes xiaoLianDaoJuClient and ShopGoodsSucced skip their toasts while the
    /// panel is hidden.
    /// </summary>
    private void OnDisable()
    {
        isEnable = false;
    }
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }
    private void closeRequestUICall()
    {
        GUIManage.Instance.ShowRequestUI(null);
    }
    /// <summary>
    /// Copies the current attributes, for example {5: "12"}, and sets isInit, so that OnEnable on
    /// return can show the gain.
    /// </summary>
    private void toXiuLianUI(GameObject go)
    {
        if (isOther())
        {
            return;
        }
        if (xiulianBeforeHero.Count > 0)
        {
            xiulianBeforeHero.Clear();
        }
        foreach (KeyValuePair<int, string> sx in currentDiziVO.diziXiuLian.shuXingDic)
        {
            xiulianBeforeHero.Add(sx.Key, sx.Value);
        }
        GUIManage.Instance.HideRequestUI(null);
        isInit = true;
        Dictionary dataMap = new Dictionary();
        dataMap["data"] = currentDiziVO;
        GUIManage.Instance.RequestFirstUI2("DiZiXiuLianUI", dataMap);
    }
    private bool isOther()
    {
        if (DiZiAboutControl.Instance.isOther)
        {
            
            return true;
        }
        return false;
    }



    /// <summary>
    /// Needs currentDiziVO already set; if the school list no longer holds that showId, the old
    /// hero object is redrawn.
    /// </summary>
    public void UpdateData()
    {

        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        if (schoolInfoVO.diZiList.ContainsKey(currentDiziVO.showId))
        {
            currentDiziVO = schoolInfoVO.diZiList[currentDiziVO.showId];
        }
        ChangeRole(currentDiziVO);

    }
    /// <summary>
    /// 属性增加
    /// </summary>
    /// <param name="heroBefore"></param>
    /// <param name="currentHero"></param>
    private void XiuLianUpEeffect(Dictionary<int, string> heroBefore, HeroPlayerInfoVO currentHero)
    {
        // An attribute that rose queues the difference, for example "12" to "15" queues 3, and one
        // absent from the snapshot queues its full value; unchanged or lower values queue nothing.
        // The name comes from the base or special-effect table and is left unset if neither has
        // the key.
        shuxingUpList.Clear();
        foreach (KeyValuePair<int, string> kv in currentHero.diziXiuLian.shuXingDic)
        {

            if (heroBefore.ContainsKey(kv.Key))
            {
                float f = Convert.ToSingle(currentHero.diziXiuLian.shuXingDic[kv.Key]) - Convert.ToSingle(heroBefore[kv.Key]);

                if (f > 0)
                {
                    Dictionary data = new Dictionary();

                    if (ShuXingJianSuoConfigData.getSelf().getShuXingIdData(kv.Key) != null)
                    {

                        string key = ShuXingJianSuoConfigData.getSelf().getShuXingIdData(kv.Key).key;

                        if (xiulianJcZengJiaDic.ContainsKey(key))
                        {
                            data["name"] = xiulianJcZengJiaDic[key];
                        }
                        else if (xiulianTsZhengJiaEffectDic.ContainsKey(key))
                        {

                            data["name"] = xiulianTsZhengJiaEffectDic[key];
                        }
                    }
                    data["number"] = f;
                    shuxingUpList.Add(data);
                }
            }
            else
            {

                Dictionary data = new Dictionary();

                if (ShuXingJianSuoConfigData.getSelf().getShuXingIdData(kv.Key) != null)
                {

                    string key = ShuXingJianSuoConfigData.getSelf().getShuXingIdData(kv.Key).key;

                    if (xiulianJcZengJiaDic.ContainsKey(key))
                    {
                        data["name"] = xiulianJcZengJiaDic[key];
                    }
                    else if (xiulianTsZhengJiaEffectDic.ContainsKey(key))
                    {

                        data["name"] = xiulianTsZhengJiaEffectDic[key];
                    }

                }
                data["number"] = Convert.ToSingle(kv.Value);
                shuxingUpList.Add(data);
            }

        }
        if (shuxingUpList.Count > 0)
        {
            StartCoroutine("UpEeffect");
        }

    }

    /// <summary>
    /// Each pass waits 0.7 seconds, then spawns the effect for the front entry; with 3 entries,
    /// effects appear at 0.7, 1.4 and 2.1 seconds, and the loop ends at the check after 2.8
    /// seconds.
    /// </summary>
    private IEnumerator UpEeffect()
    {
        bool isbool = true;
        while (isbool)
        {
            yield return new WaitForSeconds(0.7f);
            if (shuxingUpList.Count == 0)
            {
                isbool = false;
            }
            else
            {
                GUIManage.Instance.NowUIAddChildStr("UI/FX/XiuLianShuXingUpEeffect", new Vector3(0, -100, -30), "XiuLianShuXingUpEeffect", shuxingUpList[0]);
                shuxingUpList.RemoveAt(0);
            }
        }
    }

}
