/*
 * Drives a Unity panel where one HeroPlayerInfoVO from the school's diZiList is paired with one
 * entry of a XiuLianBiaoClient table, and an attempt is sent as a "DiZi_XiuLian" notification.
 * getInitData reads the SchoolInfoVO from the HERO_PLAYER_INFO proxy and several config tables,
 * builds the sorted disciple list, shows the current disciple, then sends "XiuLian_Biao". The
 * table that xiaoLianBiaoClient later receives fills the XiuLianTab buttons. Several public
 * handlers re-read the proxy and call ChangeRole and UIChangeEvent so labels, item counts and the
 * current disciple match the latest data. Fields such as currentDiziVO, currentXiuLian,
 * xiulianFuJiaDaoJuID and xiulianNumber carry the selection and the optional item id from one
 * button callback to the next. When items, ShengWang or yuanBao fall short, tip prefabs are
 * spawned that call back into this component by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.facade.net;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using game.model.proxy;
using game.util;
using com.game.common.config.configData;
public class DiZiXiuLianControl : MonoBehaviour
{
    /// <summary>
    /// Set by InitData and InitAndData and cleared in OnDestroy, so it refers to the panel only
    /// while one has been initialised and not yet destroyed.
    /// </summary>
    public static DiZiXiuLianControl instance;

    # region 信息数据

    /// <summary>
    /// Re-read from the proxy by most handlers; getInitData must have run first, because
    /// xiulianfunction and xiulianShengWang dereference it without a null check.
    /// </summary>
    private SchoolInfoVO schoolInfoVO;

    // 弟子的 HeroPlayerInfoVO
    private Dictionary<int, HeroPlayerInfoVO> diziHeroDic = new Dictionary<int, HeroPlayerInfoVO>();
    // 弟子的配置数据
    private Dictionary<int, DiZiData> diziConfigDic;
    // 修炼的配置数据
    private Dictionary<int, XiuLianData> xiuLianDataDic;
    // 商城物品标价
    private Dictionary<int, ShopData> shopConfigDic;

    // 玩家所拥有的 goodsVO
    private Dictionary<int, GoodsVO> goodsVODic = new Dictionary<int, GoodsVO>();
    // 打开修炼背包出来的修炼物品列表
    private Dictionary<int, GoodsVO> xiulianGoodsVODic = new Dictionary<int, GoodsVO>();

    // 当前的弟子信息
    private HeroPlayerInfoVO currentDiziVO;
    // 当前的修炼报表
    private XiuLianBiaoClient currentXiuLian;

    // 玩家修炼牌数据
    private GoodsVO xiulianpaiGoodsVO;
    // 玩家鸡血的数据
    private GoodsVO jiXueGoodsVO;

    // 修炼报表的列表
    private Dictionary<int, XiuLianBiaoClient> xiulianBiaoDic = new Dictionary<int, XiuLianBiaoClient>();

    /// <summary>
    /// Set to true at the start of every xiulianUI pass and cleared by the first entry whose
    /// ZhuangTai is true, so only that entry becomes currentXiuLian.
    /// </summary>
    private bool getCurrentXiuLian = false;

    // 修炼的道具增加id
    private int xiulianFuJiaDaoJuID = 0;

    // 修炼牌
    private int XiuLianPaiID = 11000003;
    /// <summary>
    /// Holds a single config entry keyed by XiuLianPaiID, filled in getInitData and handed to the
    /// TipsDaoJuYong prefab by xiulianpaiBuZu.
    /// </summary>
    private Dictionary<int, GoodsData> xiulianpaiGoodsDic = new Dictionary<int, GoodsData>();
    // 鸡血
    private int JiXueID = 11000002;
    /// <summary>
    /// Holds a single config entry keyed by JiXueID; it is the list shown by SelectUseGoodsUI in
    /// diziXiuLianBt.
    /// </summary>
    private Dictionary<int, GoodsData> jixueGoodsDic = new Dictionary<int, GoodsData>();
    // 配置表中带修炼标志的物品
    private Dictionary<int, GoodsData> goodsCGLDic = new Dictionary<int, GoodsData>();

    /// <summary>
    /// Mirrors OnEnable and OnDisable. Results that arrive while the panel is hidden still update
    /// data, but without popups; in xiaoLianClient the whole failure branch is skipped while this
    /// is false.
    /// </summary>
    public bool isEnable = true;

    # endregion

    void Start()
    {
    }

    /// <summary>
    /// The guide check runs again each time the panel is shown, not only on first creation.
    /// </summary>
    void OnEnable()
    {
        isEnable = true;
        guideCheckFunc();
    }

    void OnDisable()
    {
        isEnable = false;
    }

    /// <summary>
    /// Clears the static reference so no stale destroyed component is reachable through it.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    #region 通用Unity功能

    /// <summary>
    /// The loading flag is turned on and off around getInitData within the same call. The
    /// daily-task hide callback, if one is registered, runs before setup.
    /// </summary>
    private void InitData()
    {
        Loading.Instance.isLoading(true);
        if (null != ZhuShouController.meiriRenWuQianWangHideCallBack)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        instance = this;
        getInitData();
        Loading.Instance.isLoading(false);
    }

    /// <summary>
    /// Unlike InitData, this can preselect a disciple: currentDiziVO is set before getInitData, so
    /// getInitData keeps it instead of taking the first sorted entry.
    /// </summary>
    private void InitAndData(game.util.Dictionary dic)
    {
        Loading.Instance.isLoading(true);
        if (null != ZhuShouController.meiriRenWuQianWangHideCallBack)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        if (dic["data"] is HeroPlayerInfoVO)
        {
            instance = this;
            currentDiziVO = dic["data"] as HeroPlayerInfoVO;
            getInitData();
        }
        else
        {
            // Falls back to InitData, which keeps whatever currentDiziVO already holds; it is null
            // on a first open, so the first sorted disciple is chosen.
            InitData();
        }
        Loading.Instance.isLoading(false);
    }

    public void guideCheckFunc()
    {
        // The coroutine is started by its string name.
        StartCoroutine("guideCheck");
    }

    IEnumerator guideCheck()
    {
        // The check runs 0.2 s after enabling, not in the same frame.
        yield return new WaitForSeconds(0.2f);
        // A guide step is shown only when the guide index matches and DataManager reports 0 for
        // that step's key.
        if (GuideManager.NowIndex == 108 && DataManager.GetGuild("108") == 0)
        {
            GuideManager.Instance.showGuide(108, transform.FindChild("ButtonXL").gameObject, Vector2.zero, Vector3.zero);
        }
        if (GuideManager.NowIndex == 112 && DataManager.GetGuild("112") == 0)
        {
            GuideManager.Instance.showGuide(112, transform.FindChild("ButtonClose").gameObject, Vector2.zero, Vector3.zero);
        }
    }

    private void guideCheckNoNest()
    {
        Debug.LogError("修炼引导无声望或者不能修炼，后面的引导全部关闭  " + GuideManager.NowIndex);
        // Only when the guide sits at 108 or 109 are keys "108" through "115" set to 1 in
        // PlayerPrefs. At any other index this only logs.
        if (GuideManager.NowIndex == 108 || GuideManager.NowIndex == 109)
        {
            PlayerPrefs.SetInt("108", 1);
            PlayerPrefs.SetInt("109", 1);
            PlayerPrefs.SetInt("110", 1);
            PlayerPrefs.SetInt("111", 1);
            PlayerPrefs.SetInt("112", 1);
            PlayerPrefs.SetInt("113", 1);
            PlayerPrefs.SetInt("114", 1);
            PlayerPrefs.SetInt("115", 1);
        }
    }

    // 初始化数据
    private void getInitData()
    {
        // A failed "as" cast leaves schoolInfoVO null, and the next lines then throw.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        getXiulianGoodsData(GoodsConfigData.getSelf().getGoodsData());
        // These two fields take the same dictionary objects the VO holds, so later changes to the
        // VO's dictionaries show through them.
        diziHeroDic = schoolInfoVO.diZiList;
        goodsVODic = schoolInfoVO.goodsList;
        xiulianGoodsVODic = getXiuLianGoodsVODic(schoolInfoVO.goodsList, goodsCGLDic);
        xiuLianDataDic = XiuLianConfigData.getSelf().getXiiuLianDataDic();
        shopConfigDic = ShopConfigData.getSelf().dicForGoodsId;

        diziConfigDic = DiZiCofigData.getSelf().dataDic;
        // Looks up config entries for the two fixed item ids declared among the fields.
        xiulianpaiGoodsDic[XiuLianPaiID] = GoodsConfigData.getSelf().getGoodsData(XiuLianPaiID);
        jixueGoodsDic[JiXueID] = GoodsConfigData.getSelf().getGoodsData(JiXueID);
        // If no disciple has a config entry, paixu is empty and paixu[0] throws when no disciple
        // was preselected.
        List<HeroPlayerInfoVO> paixu = heroPlayerPaiXu();
        if (currentDiziVO == null)
        {
            currentDiziVO = paixu[0];
        }
        // diziListUI runs before ChangeRole. ChangeRole then swaps currentDiziVO for the instance
        // stored in diziHeroDic under its showId.
        diziListUI(paixu);
        ChangeRole(currentDiziVO, diziHeroDic);
        UIChangeEvent(goodsVODic, schoolInfoVO);

        // Shows the field's starting value of 3 until xiaoLianBiaoClient replaces it with the
        // table size.
        xiuLianNumberUI(xiulianNumber);
        // Only sends the notification. The XiuLianTab buttons keep their current state until
        // xiaoLianBiaoClient receives a table.
        NetFacade.GetInstance().SendNotification("XiuLian_Biao");
    }

    // 弟子列表出战的在前靠后是品质
    public List<HeroPlayerInfoVO> heroPlayerPaiXu()
    {
        // Reads KindUtil.GetHeroInfo() rather than the schoolInfoVO field. It builds two groups,
        // disciples named in locDic values and all the others, and sorts each by quality
        // descending, then showId descending. Example: A(quality 5, showId 30), B(5, 20), C(6, 10)
        // in one group sort to C, A, B.
        List<HeroPlayerInfoVO> heroPlayerVO = new List<HeroPlayerInfoVO>();
        List<HeroPlayerInfoVO> chuzhan = new List<HeroPlayerInfoVO>();
        SchoolInfoVO myHeroInfo = KindUtil.GetHeroInfo();
        foreach (KeyValuePair<int, int> kvp in myHeroInfo.locDic)
        {
            // Both checks are needed: the lookup into diZiList must succeed, and the comparator
            // below indexes dataDic without a ContainsKey.
            if (myHeroInfo.diZiList.ContainsKey(kvp.Value) && DiZiCofigData.getSelf().dataDic.ContainsKey(kvp.Value))
            {
                chuzhan.Add(myHeroInfo.diZiList[kvp.Value]);
            }
        }
        // 将弟子信息按照品质进行排列
        chuzhan.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            // Qualities are equal, so the larger showId comes first. Otherwise hero2 is compared
            // to hero1, which puts the higher quality first.
            if (DiZiCofigData.getSelf().dataDic[hero1.showId].quality.CompareTo(DiZiCofigData.getSelf().dataDic[hero2.showId].quality) == 0)
            {
                return hero2.showId.CompareTo(hero1.showId);
            }
            return DiZiCofigData.getSelf().dataDic[hero2.showId].quality.CompareTo(DiZiCofigData.getSelf().dataDic[hero1.showId].quality);
        }
        );

        List<HeroPlayerInfoVO> weichuzhan = new List<HeroPlayerInfoVO>();
        foreach (HeroPlayerInfoVO hero in myHeroInfo.diZiList.Values)
        {
            // Also filters on a config entry so the second comparator never hits a missing key,
            // and skips anyone already placed in chuzhan.
            if (DiZiCofigData.getSelf().dataDic.ContainsKey(hero.showId) && !chuzhan.Contains(hero))
            {
                weichuzhan.Add(hero);
            }
        }
        weichuzhan.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            if (DiZiCofigData.getSelf().dataDic[hero1.showId].quality.CompareTo(DiZiCofigData.getSelf().dataDic[hero2.showId].quality) == 0)
            {
                return hero2.showId.CompareTo(hero1.showId);
            }
            return DiZiCofigData.getSelf().dataDic[hero2.showId].quality.CompareTo(DiZiCofigData.getSelf().dataDic[hero1.showId].quality);
        }
        );

        // The list is deployed disciples first, then the rest, each group in its own sorted order.
        for (int i = 0, max = chuzhan.Count; i < max; i++)
        {
            heroPlayerVO.Add(chuzhan[i]);
        }
        for (int i = 0, max = weichuzhan.Count; i < max; i++)
        {
            heroPlayerVO.Add(weichuzhan[i]);
        }
        return heroPlayerVO;
    }

    /// <summary>
    /// 为取出在配置表修炼标志的物品
    /// </summary>
    private void getXiulianGoodsData(Dictionary<int, GoodsData> goodsConfigs)
    {
        if (goodsConfigs != null)
        {
            foreach (KeyValuePair<int, GoodsData> kvp in goodsConfigs)
            {
                // Keeps config goods whose effect1 is the string "10". goodsCGLDic is never
                // cleared and duplicate ids are skipped, so later calls only add new ids.
                if (kvp.Value.effect1 == "10" && !goodsCGLDic.ContainsKey(kvp.Value.id))
                {
                    goodsCGLDic.Add(kvp.Value.id, kvp.Value);
                }
            }
        }
    }

    /// <summary>
    /// 取出与修炼有关的有关的物品id 
    /// </summary>
    private Dictionary<int, GoodsVO> getXiuLianGoodsVODic(Dictionary<int, GoodsVO> playerGoodsVO, Dictionary<int, GoodsData> xiulianGoodsDataDic)
    {
        // Returns the player's GoodsVO entries whose id appears in the config dictionary, keyed by
        // goods id rather than the player dictionary's key. A null player dictionary gives an
        // empty result.
        Dictionary<int, GoodsVO> xiulianGoodsVODic = new Dictionary<int, GoodsVO>();
        if (playerGoodsVO != null)
        {
            foreach (KeyValuePair<int, GoodsData> xiulianData in xiulianGoodsDataDic)
            {
                foreach (KeyValuePair<int, GoodsVO> goodsVO in playerGoodsVO)
                {
                    if (xiulianData.Value.id == goodsVO.Value.id)
                    {
                        // When several GoodsVO entries share an id, the first one met is kept.
                        if (!xiulianGoodsVODic.ContainsKey(goodsVO.Value.id))
                        {
                            xiulianGoodsVODic.Add(goodsVO.Value.id, goodsVO.Value);
                        }
                    }
                }
            }
            return xiulianGoodsVODic;
        }
        return xiulianGoodsVODic;
    }

    /// <summary>
    /// 克隆uiname position scale
    /// </summary>
    /// <returns>The transform.</returns>
    /// 
    private Transform cloneTransform(GameObject go, Transform parentTrans, string name, Vector3 position, Vector3 scale)
    {
        // The parent is set before local position and scale, so both are applied in the parent's
        // space.
        Transform transform = ((GameObject)Instantiate(go)).transform;
        transform.parent = parentTrans;
        transform.name = name;
        transform.localPosition = position;
        transform.localScale = scale;
        return transform;
    }

    #endregion

    #region 通用监听事件

    /// <summary>
    /// 更新声望供修炼跟新
    /// </summary>
    public void shengWangUp()
    {
        // Refreshes only the goods slots and the ShengWang and yuanBao labels; the disciple
        // display is left as it is.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        UIChangeEvent(goodsVODic, schoolInfoVO);
    }

    // UI 界面删除不能修炼的物品
    private void UIChangeEvent(Dictionary<int, GoodsVO> goodsVOdic, SchoolInfoVO schoolinfovo)
    {
        // Both are reset first, so an item missing from the bag shows as 0 rather than keeping an
        // old VO.
        xiulianpaiGoodsVO = null;
        jiXueGoodsVO = null;
        // If several entries carry the same id, the last one enumerated wins.
        foreach (KeyValuePair<int, GoodsVO> kvp in goodsVOdic)
        {
            if (kvp.Value.id == XiuLianPaiID)
            {
                xiulianpaiGoodsVO = kvp.Value;
            }
            else if (kvp.Value.id == JiXueID)
            {
                jiXueGoodsVO = kvp.Value;
            }
        }
        if (xiulianpaiGoodsVO != null)
        {
            transform.FindChild("ButtonXLP").GetComponent<GUIItem>().GameProperty = xiulianpaiGoodsVO;
            UITools.SetUILabel(transform.FindChild("Font/LabelXLP"), "" + xiulianpaiGoodsVO.num);
        }
        else
        {
            transform.FindChild("ButtonXLP").GetComponent<GUIItem>().GameProperty = null;
            UITools.SetUILabel(transform.FindChild("Font/LabelXLP"), "0");
        }
        // The refresh button is rewired on every call, to xiuLianShuaXinBt on this object.
        transform.FindChild("ButtonXLP").GetComponent<UIButtonMessage>().target = this.gameObject;
        transform.FindChild("ButtonXLP").GetComponent<UIButtonMessage>().functionName = "xiuLianShuaXinBt";

        if (jiXueGoodsVO != null)
        {
            transform.FindChild("ButtonJiXue").GetComponent<CheckboxActivity>().Data = jiXueGoodsVO;
            UITools.SetUILabel(transform.FindChild("ButtonJiXue/Label"), "鸡血:" + jiXueGoodsVO.num);
        }
        else
        {
            UITools.SetUILabel(transform.FindChild("ButtonJiXue/Label"), "鸡血:0");
        }
        // The checkbox then reports through jixueBt, which records or clears xiulianFuJiaDaoJuID.
        transform.FindChild("ButtonJiXue").GetComponent<CheckboxActivity>().checkboxDelegate = jixueBt;

        if (schoolinfovo != null)
        {
            UITools.SetUILabel(transform.FindChild("Font/LabelSW"), "声望: " + schoolinfovo.ShengWang);
            UITools.SetUILabel(transform.FindChild("Font/LabelYB"), "" + schoolinfovo.yuanBao);
        }
    }

    // 弟子的列表
    private void diziListUI(List<HeroPlayerInfoVO> diziInfoDic)
    {
        Transform diziGrid = transform.FindChild("DraggablePanel/Grid");
        // Target, functionName and radioButtonRoot are set on the loaded prefab asset before
        // cloning, so every clone already calls ChangeRoleBt and belongs to the same radio group.
        GameObject diziTipBuu = Resources.Load("UI/Tips/TipsDiziInfo") as GameObject;
        diziTipBuu.GetComponent<CheckboxActivity>().target = gameObject;
        diziTipBuu.GetComponent<CheckboxActivity>().functionName = "ChangeRoleBt";
        diziTipBuu.GetComponent<UICheckbox>().radioButtonRoot = diziGrid;

        // Counts only disciples that have config, so the clones are named dizi_1, dizi_2 and so on
        // with no gaps.
        int diziNumber = 0;
        foreach (HeroPlayerInfoVO diziInfo in diziInfoDic)
        {
            if (diziConfigDic.ContainsKey(diziInfo.showId))
            {

                diziNumber++;
                Transform diziTips = cloneTransform(diziTipBuu, diziGrid, "dizi_" + diziNumber, Vector3.zero, Vector3.one);
                DiZiData diziData = diziConfigDic[diziInfo.showId];

                UITools.SetUILabel3(diziTips.FindChild("Label"), diziData.name, diziData.quality);

                UITools.SetUISprite4(diziTips.FindChild("Sprite3"), diziData.quality);
                // Quality 5 and 6 each pick a sprite name. A quality above 6 shows the badge with
                // whatever sprite the prefab holds.
                if (diziData.quality > 4)
                {
                    diziTips.FindChild("biaozhi").gameObject.SetActive(true);
                    if (diziData.quality == 5)
                    {
                        diziTips.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (diziData.quality == 6)
                    {
                        diziTips.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    diziTips.FindChild("biaozhi").gameObject.SetActive(false);
                }

                UITools.SetUITexture(diziTips.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
                UITools.DiziXinqingIcon(diziTips.FindChild("xinqing"), diziInfo.diziXiuLian.xinQing);

                diziTips.GetComponent<GUIItem>().GameProperty = diziInfo;
                // With no current disciple, the first listed one becomes current and is checked.
                // Otherwise only the clone whose showId matches is checked.
                if (currentDiziVO == null)
                {
                    currentDiziVO = diziInfo;
                    diziTips.GetComponent<UICheckbox>().StartsChechedUI(true);
                }
                else
                {
                    if (diziInfo.showId == currentDiziVO.showId)
                    {
                        diziTips.GetComponent<UICheckbox>().StartsChechedUI(true);
                    }
                }
            }
        }

        // IndexOf compares against the list passed in. If currentDiziVO is not in that list, the
        // index is -1 and no scroll happens.
        StartCoroutine(diziUIScroll(diziInfoDic.IndexOf(currentDiziVO), diziInfoDic.Count));
    }

    IEnumerator diziUIScroll(int current, int max)
    {
        // Scrolls only when the selected index is 5 or more. Example: current 7, max 10 gives a
        // drag amount of (7 + 1) / 10 = 0.8 after 0.2 s.
        if (current >= 5)
        {
            yield return new WaitForSeconds(0.2f);
            transform.FindChild("DraggablePanel").GetComponent<UIDraggablePanel>().SetDragAmount((current + 1f) / (max), 0, false);
        }
        else
        {
            yield return 0;
        }
    }


    // 收到修炼报表后创建修炼UI
    public void xiaoLianBiaoClient(Dictionary<int, XiuLianBiaoClient> xiulianBiao)
    {
        // A null or empty table only logs and shows a message; xiulianBiaoDic and xiulianNumber
        // keep their previous values.
        if (xiulianBiao == null || xiulianBiao.Count == 0)
        {
            Debug.LogError("弟子可修炼列表为空");
            if (isEnable)
            {
                SystemInfoControl.Instance.ShowInfo("亲，您很厉害，已经没什么可修炼的勒！");
            }
        }
        else
        {
            // The counter restarts at the table size, and xiulianUpdate lowers it by one per
            // finished entry.
            xiulianNumber = xiulianBiao.Count;
            xiulianBiaoDic = xiulianBiao;
            xiuLianNumberUI(xiulianNumber);
            xiulianUI(xiuLianDataDic);
        }
    }

    private void xiulianUI(Dictionary<int, XiuLianData> xiulianConfigDic)
    {
        // The number of children under XiuLianTab caps how many entries get a button. Entry n, in
        // dictionary enumeration order, goes to ButtonXLB_n, and extra entries are skipped.
        int xiulianUINum = transform.FindChild("XiuLianTab").childCount;
        int xiulianNum = -1;
        getCurrentXiuLian = true;
        foreach (KeyValuePair<int, XiuLianBiaoClient> xl in xiulianBiaoDic)
        {
            xiulianNum++;
            if (xiulianNum < xiulianUINum)
            {
                Transform xiulianTrans = transform.FindChild("XiuLianTab/ButtonXLB_" + xiulianNum);
                if (xiulianTrans != null)
                {
                    // Without a config entry the label and icon are left untouched, but Data and
                    // the delegate below are still bound.
                    if (xiulianConfigDic.ContainsKey(xl.Value.ID))
                    {
                        UITools.SetUILabel3(xiulianTrans.FindChild("Label"), xiulianConfigDic[xl.Value.ID].name, xiulianConfigDic[xl.Value.ID].pinzhi);

                        // An available entry gets an active collider and the normal icon. An
                        // unavailable one has its collider off and the icon name with "_2"
                        // appended, so it cannot be clicked.
                        if (xl.Value.ZhuangTai)
                        {
                            xiulianTrans.collider.enabled = true;
                            UITools.SetUISprite5(xiulianTrans.FindChild("Icon"), getIconName(xiulianConfigDic[xl.Value.ID].icon));
                            xiulianTrans.FindChild("Back/XiuLianAtlasfalse").gameObject.SetActive(false);
                            xiulianTrans.FindChild("Back/XiuLianAtlastrue").gameObject.SetActive(true);
                            xiulianTrans.FindChild("Backfalse").gameObject.SetActive(false);
                            xiulianTrans.FindChild("Backtrue").gameObject.SetActive(true);
                        }
                        else
                        {
                            xiulianTrans.collider.enabled = false;
                            UITools.SetUISprite5(xiulianTrans.FindChild("Icon"), getIconName(xiulianConfigDic[xl.Value.ID].icon) + "_2");
                            xiulianTrans.FindChild("Back/XiuLianAtlasfalse").gameObject.SetActive(true);
                            xiulianTrans.FindChild("Back/XiuLianAtlastrue").gameObject.SetActive(false);
                            xiulianTrans.FindChild("Backfalse").gameObject.SetActive(true);
                            xiulianTrans.FindChild("Backtrue").gameObject.SetActive(false);
                        }
                    }
                    // ChangeXiuLianBt reads this Data back as the XiuLianBiaoClient when the
                    // checkbox fires.
                    xiulianTrans.GetComponent<CheckboxActivity>().Data = xl.Value;
                    xiulianTrans.GetComponent<CheckboxActivity>().checkboxDelegate = ChangeXiuLianBt;

                    // Only the first available entry is auto-selected and has its details shown.
                    // If none is available, currentXiuLian keeps its previous value.
                    if (xl.Value.ZhuangTai && getCurrentXiuLian)
                    {
                        getCurrentXiuLian = false;
                        currentXiuLian = xl.Value;
                        ChangeXiuLian(currentXiuLian);
                        xiulianTrans.GetComponent<UICheckbox>().StartsChechedUI(true);
                    }
                    else
                    {
                        xiulianTrans.GetComponent<UICheckbox>().StartsChechedUI(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// jingji_tieta  变为  jingji_zi
    /// </summary>
    private string getIconName(string name)
    {
        // The name must contain an underscore. Example: "a_b_c" becomes "a_b_zi". With no
        // underscore, LastIndexOf returns -1 and Substring throws.
        return name.Substring(0, name.LastIndexOf('_')) + "_zi";
    }

    /// <summary>
    /// 更改掉修炼的弟子，删除在报表中
    /// </summary>
    private void xiulianUpdate(int xiulianId)
    {
        // Unknown ids are ignored. A known id is marked unavailable, the buttons are redrawn so
        // the next available entry gets selected, and the counter drops by one.
        if (xiulianBiaoDic.ContainsKey(xiulianId))
        {
            xiulianBiaoDic[xiulianId].ZhuangTai = false;
            xiulianUI(xiuLianDataDic);
            xiulianNumber--;
            xiuLianNumberUI(xiulianNumber);
        }
    }

    //更新修炼的次数
    public void xiuLianNumberUI(int num)
    {
        UITools.SetUILabel(transform.FindChild("Font/LabelXiuLianNum"), "" + num);
    }

    /// <summary>
    /// 小修炼返回接口
    /// </summary>
    public void xiaoLianClient(XiuLianClient data)
    {
        // Turns off the loading flag that xiulianfunction turned on before sending.
        Loading.Instance.isLoading(false);
        // On success the entry is closed, a tip is spawned with the result data, and a new table
        // is requested if nothing is left.
        if (data.Result)
        {
            xiulianUpdate(data.XiuLianID);
            GUIManage.Instance.NowUIAddChildStr("UI/Tips/TipsXiuLianSucced", new Vector3(0f, 0f, -20f), "TipsXiuLianSucced", data);
            xiuLianBiaoShuaXinListener();
        }
        else if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo("亲，修炼失败,再试一次吧！");
            // A result without an id falls back to closing the entry that was selected when the
            // attempt was made.
            if (data.XiuLianID != 0)
            {
                xiulianUpdate(data.XiuLianID);
            }
            else
            {
                xiulianUpdate(currentXiuLian.ID);
            }
            xiuLianBiaoShuaXinListener();
        }
        // Runs on every result, including a failure while the panel is disabled.
        DataUpUI();
    }

    private void xiuLianBiaoShuaXinListener()
    {
        // A new table is requested only when no entry has ZhuangTai true. An empty dictionary also
        // counts as all done.
        bool xiulianAll = true;
        foreach (KeyValuePair<int, XiuLianBiaoClient> kvp in xiulianBiaoDic)
        {
            if (kvp.Value.ZhuangTai)
            {
                xiulianAll = false;
                break;
            }
        }
        if (xiulianAll)
        {
            NetFacade.GetInstance().SendNotification("XiuLian_Biao");
        }
    }

    // 小修炼刷新供跟新UI
    public void xiaoLianShuaXinClient(bool shuaxinSucced)
    {
        // Re-reads the proxy and redraws the goods slots and labels.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        UIChangeEvent(goodsVODic, schoolInfoVO);
    }

    /// <summary>
    /// 弟子修炼的进来
    /// </summary>
    private int xiulianNumber = 3;
    public void diziXiuLian(XiuLianNetWork xiulianNetWork)
    {
        // The extra item id is cleared before sending, so a chosen item applies to one attempt
        // only. A null argument still clears it.
        xiulianFuJiaDaoJuID = 0;
        if (xiulianNetWork != null)
        {
            NetFacade.GetInstance().SendNotification("DiZi_XiuLian", xiulianNetWork);
        }
    }

    //使用道具
    private void useGoodsDelegate(Dictionary<int, GoodsData> goodsDataDic, Dictionary<int, GoodsVO> goodsVODic, GoodsType goodsType)
    {
        // Takes the id of the first GoodsVO in the selection, and only if no id is set yet. It
        // then goes on to the attempt even when the selection is null or empty, which means no
        // extra item.
        if (goodsVODic != null)
        {
            foreach (KeyValuePair<int, GoodsVO> kvp in goodsVODic)
            {
                if (xiulianFuJiaDaoJuID == 0)
                {
                    xiulianFuJiaDaoJuID = kvp.Value.id;
                    break;
                }
            }
        }
        xiulianfunction();
    }


    //小修炼函数
    private void xiulianfunction()
    {
        // Needs a config entry and enough ShengWang. Example: ShengWang 150 against
        // xiaohaoshengwang 200 opens the shortfall popup instead of sending.
        if (xiuLianDataDic.ContainsKey(currentXiuLian.ID) && schoolInfoVO.ShengWang >= xiuLianDataDic[currentXiuLian.ID].xiaohaoshengwang)
        {
            // Stays on until xiaoLianClient turns it off.
            Loading.Instance.isLoading(true);
            diziXiuLian(new XiuLianNetWork(currentDiziVO.showId, currentDiziVO.id, currentXiuLian.ID, xiulianFuJiaDaoJuID));
        }
        else
        {
            shengWangBuZu();
        }
    }
    
    //声望小修炼函数
    private bool xiulianShengWang()
    {
        // The same check as xiulianfunction, with no side effects, so diziXiuLianBt can branch
        // before choosing an item.
        if (xiuLianDataDic.ContainsKey(currentXiuLian.ID) && schoolInfoVO.ShengWang >= xiuLianDataDic[currentXiuLian.ID].xiaohaoshengwang)
        {
            return true;
        }
        return false;
    }
    //修炼
    public void diziXiuLianBt(GameObject go)
    {
        // There are three outcomes: no available entry selected shows a message; enough ShengWang
        // leads to an attempt; otherwise the shortfall popup opens. The first and last also call
        // guideCheckNoNest.
        if (currentXiuLian == null || !currentXiuLian.ZhuangTai)
        {
            if (isEnable)
            {
                SystemInfoControl.Instance.ShowInfo("亲，已修炼成功，请重新选择！");
            }
            guideCheckNoNest();
        }
        else if (xiulianShengWang())
        {
            // With no item chosen through the jixue checkbox, SelectUseGoodsUI is opened with the
            // jixue config, and its callback useGoodsDelegate finishes the attempt. With an item
            // already chosen, the attempt goes straight ahead.
            if (xiulianFuJiaDaoJuID == 0)
            {
                Transform selectUseShopGoodsUITrans = GUIManage.Instance.NowUIAddChildStr("UI/Tips/SelectUseGoodsUI", new Vector3(0, 0, -20f), "SelectUseGoodsUI");
                selectUseShopGoodsUITrans.GetComponent<SelectUseGoodsUI>().InitData(jixueGoodsDic);
                selectUseShopGoodsUITrans.GetComponent<SelectUseGoodsUI>().useGoodsDelegate = new SelectUseGoodsUI.UseGoodsDelegate(useGoodsDelegate);
            }
            else
            {
                xiulianfunction();
            }
        }
        else
        {
            guideCheckNoNest();
            shengWangBuZu();
        }

    }
    /// <summary>
    /// 声望不足
    /// </summary>
    private void shengWangBuZu()
    {
        // The popup is parented under the "UI" object and calls "ShengWangBuZu" on this
        // gameObject. That is the capitalised private method below, not this one.
        Transform wupipanel = cloneTransform(Resources.Load("UI/Tips/WuPinBuZu") as GameObject, GameObject.Find("UI").transform, "WuPinBuZu", new Vector3(0, 0, -40f), Vector3.one);
        wupipanel.GetComponent<WuPinBuZu>().InitData("声望不足", "亲，声望不足,竞技场获取吧 !", gameObject, "ShengWangBuZu", null, "前往竞技");
    }

    private void ShengWangBuZu(GameObject go)
    {
        UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
        // The popup is always destroyed, but this panel is hidden and the arena shown only when
        // CanJingJi returns true.
        if (MainUICtroler.instance.CanJingJi())
        {
            GUIManage.Instance.HideRequestUI(gameObject);
            MainUICtroler.instance.Showjingji();
        }
    }

    /// <summary>
    /// 使用鸡血道具增加修炼的成功率的基数
    /// </summary>
    private void jixueBt(bool isActivity, GameObject dataGO, object checkboxData)
    {
        // This is the checkbox delegate. It is active with a GoodsVO whose num is above 0, so its
        // id is recorded for the next attempt.
        Debug.LogError("是否选择鸡血道具，修炼翻倍 ");
        if (isActivity)
        {
            if (checkboxData != null && checkboxData is GoodsVO)
            {
                // Example: num 0 opens the store prompt and treats the box as unchecked, so the id
                // goes back to 0 and the checkbox is cleared.
                if ((checkboxData as GoodsVO).num > 0)
                {
                    xiulianFuJiaDaoJuID = (checkboxData as GoodsVO).id;
                }
                else
                {
                    Debug.LogError("   isActivity   false   ");
                    jixueBuZu(jixueGoodsDic);
                    isActivity = false;
                }
            }
            else
            {
                Debug.LogError("   isActivity   false   ");
                jixueBuZu(jixueGoodsDic);
                isActivity = false;
            }
        }

        // Any deactivation, whether from the user or forced above, clears the id and unchecks the
        // box if it has a UICheckbox.
        if (!isActivity)
        {
            xiulianFuJiaDaoJuID = 0;
            Debug.LogError("   isActivity   false   ");
            if (dataGO != null && dataGO.GetComponent<UICheckbox>() != null)
            {
                dataGO.GetComponent<UICheckbox>().StartsChechedUI(false);
            }
        }

    }

    // 砖石商店打开
    private void jixueBuZu(Dictionary<int, GoodsData> goodsDataDic)
    {
        // The popup sits 20 units in front of this panel's z, and its button calls goodsBuZu on
        // this object.
        Transform wupipanel = GUIManage.Instance.NowUIAddChildStr("UI/Tips/WuPinBuZu", new Vector3(0, 0, this.transform.localPosition.z - 20f), "WuPinBuZu");
        wupipanel.GetComponent<WuPinBuZu>().InitData("物品不足", "亲，物品不足,前往商城购买吧！", gameObject, "goodsBuZu", null, "前往商城");
    }

    // 修炼秘籍不足跳转
    private void goodsBuZu(GameObject go)
    {
        // Closes the popup, hides request UIs with a null argument and opens the store panel.
        UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
        GUIManage.Instance.HideRequestUI(null);
        MainUICtroler.instance.ShowStoreUI("StorePanel", false, false, false);
    }

    /// <summary>
    /// 修炼牌刷新列表
    /// </summary>
    public void xiuLianShuaXinBt(GameObject go)
    {
        // GameProperty is the GoodsVO bound by UIChangeEvent. A refresh is requested only when
        // that item has a num above 0; otherwise the buy-or-use tip opens.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && (go.GetComponent<GUIItem>().GameProperty as GoodsVO).num > 0)
        {
            NetFacade.GetInstance().SendNotification("XiuLian_ShuaXin");
        }
        else
        {
            xiulianpaiBuZu();
        }
    }

    //修炼牌不足打开道具界面
    private void xiulianpaiBuZu()
    {
        // The tip calls "ShopXiuLianPaiGoods" or "UseXiuLianPaiDaoJu" on this gameObject, by name.
        Transform daojuyongUI = cloneTransform(Resources.Load("UI/Tips/TipsDaoJuYong") as GameObject, GameObject.Find("UI").transform, "TipsDaoJuYong", new Vector3(0, 0, -20f), Vector3.one);
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        daojuyongUI.GetComponent<DaoJuYongControl>().InitAndData("物品", "修炼牌可以刷新修炼列表", xiulianpaiGoodsDic, gameObject, "ShopXiuLianPaiGoods", "UseXiuLianPaiDaoJu");
    }

    // 背包道具显示
    public void xiuLianNetUp()
    {
        // Only runs DataUpUI.
        DataUpUI();
    }

    //获取弟子信息
    private HeroPlayerInfoVO getHeroPlayerInfoVO(SchoolInfoVO schoolinfo, int id)
    {
        // Returns null when there is no school info or the id is not a key of diZiList.
        if (schoolinfo == null || !schoolinfo.diZiList.ContainsKey(id))
        {
            return null;
        }
        else
        {
            return schoolinfo.diZiList[id];
        }

    }

    public void GoodsUp()
    {
        // Same steps as DataUpUI.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        diziHeroDic = schoolInfoVO.diZiList;
        ChangeRole(currentDiziVO, diziHeroDic);
        UIChangeEvent(goodsVODic, schoolInfoVO);

        xiulianGoodsVODic = getXiuLianGoodsVODic(goodsVODic, goodsCGLDic);
        if (GameObject.Find("TipsDaoJuYong") != null)
        {
            // An open TipsDaoJuYong is reinitialised so its text shows the refreshed chengGongLv.
            GameObject.Find("TipsDaoJuYong").GetComponent<DaoJuYongControl>().InitAndData("恢复状态", "当前修炼成功率:  " + currentDiziVO.diziXiuLian.chengGongLv + "%", goodsCGLDic, gameObject, "ShopCGLGods", "UseCGLGoods");
        }
    }

    public void ChangeRole(HeroPlayerInfoVO hero, Dictionary<int, HeroPlayerInfoVO> diziheroDic)
    {
        // The lookup uses hero.showId as the dictionary key. If it is found, currentDiziVO becomes
        // the dictionary's instance, so later reads see refreshed data. If not, nothing changes.
        if (hero != null && diziheroDic != null && diziheroDic.ContainsKey(hero.showId))
        {
            currentDiziVO = diziheroDic[hero.showId];
            roleUI(currentDiziVO);
        }
    }

    public void ChangeRoleBt(game.util.Dictionary checkboxDic)
    {
        // Called by name from the list clones set up in diziListUI. Its "data" holds the clicked
        // clone, whose GUIItem carries the HeroPlayerInfoVO bound there.
        if (checkboxDic["data"] is GameObject)
        {
            GameObject checkboxGo = checkboxDic["data"] as GameObject;
            if (checkboxGo.GetComponent<GUIItem>() != null && checkboxGo.GetComponent<GUIItem>().GameProperty != null)
            {
                ChangeRole(checkboxGo.GetComponent<GUIItem>().GameProperty as HeroPlayerInfoVO, diziHeroDic);
            }
        }
    }

    private void roleUI(HeroPlayerInfoVO diziHero)
    {
        // A null disciple, or one without config, leaves the display as it was.
        if (diziHero == null)
        {
            return;
        }
        if (diziConfigDic.ContainsKey(diziHero.showId))
        {
            UITools.SetUILabel(transform.FindChild("Font/LabelCGL"), "修炼成功率:" + diziHero.diziXiuLian.chengGongLv + "%");
            DiZiData diziConfig = diziConfigDic[diziHero.showId];

            UITools.SetUILabel3(transform.FindChild("DiziICon/Label"), diziConfig.name, diziConfig.quality);
            UITools.SetUISprite(transform.FindChild("DiziICon/Sprite3"), diziConfig.quality);

            // Uses the same quality-to-badge rule as the list items in diziListUI.
            if (diziConfig.quality > 4)
            {
                transform.FindChild("DiziICon/biaozhi").gameObject.SetActive(true);
                if (diziConfig.quality == 5)
                {
                    transform.FindChild("DiziICon/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziConfig.quality == 6)
                {
                    transform.FindChild("DiziICon/biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
            {
                transform.FindChild("DiziICon/biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(transform.FindChild("DiziICon/Texture"), "role/" + diziConfig.showId + "/" + diziConfig.showId + "_touxiang");
        }
    }

    //属性
    public void xiulianShuXingBt(GameObject go)
    {
        xiulianShuXing(currentDiziVO);
    }

    private void xiulianShuXing(HeroPlayerInfoVO diziHero)
    {
    }

    /// <summary>
    /// 修炼 跟换点击
    /// </summary>
    public void ChangeXiuLianBt(bool Activity, GameObject checkboxGo, object checkboxObject)
    {
        // Bound as the delegate of each XiuLianTab button. The selection changes on any callback
        // carrying a XiuLianBiaoClient, whatever the Activity flag.
        if (checkboxObject != null && checkboxObject is XiuLianBiaoClient)
        {
            currentXiuLian = checkboxObject as XiuLianBiaoClient;
            ChangeXiuLian(currentXiuLian);
        }
    }

    private void ChangeXiuLian(XiuLianBiaoClient xiulian)
    {
        // Shows the entry's huodemiaoshu and xiaohaoshengwang. Without a config entry both labels
        // keep their old text.
        if (xiuLianDataDic.ContainsKey(xiulian.ID))
        {
            UITools.SetUILabel(transform.FindChild("Font/LabelXLHDMS"), xiuLianDataDic[xiulian.ID].huodemiaoshu);
            UITools.SetUILabel(transform.FindChild("Font/LabelXHSW"), "需声望:" + xiuLianDataDic[xiulian.ID].xiaohaoshengwang);
        }
    }

    //点击购买修炼刷新
    private void ShopXiuLianPaiGoods(GameObject buttonGo)
    {
        // The GoodsData comes from the tip's button. Its id is looked up in dicForGoodsId, and the
        // purchase is sent with that shop entry's id, count 1 and type 1.
        if (buttonGo.GetComponent<GUIItem>() != null && buttonGo.GetComponent<GUIItem>().GameProperty != null)
        {
            GoodsData shopGoods = buttonGo.GetComponent<GUIItem>().GameProperty as GoodsData;
            schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
            // Example: yuanBao 50 against zkPrice 80 goes to YuanBaoBuZu. So does a goods id
            // missing from the shop table.
            if (shopConfigDic.ContainsKey(shopGoods.id) && schoolInfoVO.yuanBao >= shopConfigDic[shopGoods.id].zkPrice)
            {
                // The request dictionary's keys are SP_Id, num and type.
                game.util.Dictionary ge = new game.util.Dictionary();
                ge["SP_Id"] = shopConfigDic[shopGoods.id].id;
                ge["num"] = 1;
                ge["type"] = 1;
                NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, ge);
                UITools.destroyGameObject(GameObject.Find("TipsDaoJuYong"));
            }
            else
            {
                YuanBaoBuZu(buttonGo);
            }
        }
    }

    private void YuanBaoBuZu(GameObject go)
    {
        // Closes the item tip first, then spawns the shortfall popup, whose button calls the
        // private YuanbaoBuzu by name.
        if (GameObject.Find("TipsDaoJuYong") != null)
        {
            UITools.destroyGameObject(GameObject.Find("TipsDaoJuYong"));
        }
        Transform wupipanel = cloneTransform(Resources.Load("UI/Tips/WuPinBuZu") as GameObject, GameObject.Find("UI").transform, "WuPinBuZu", new Vector3(0, 0, -40f), Vector3.one);
        wupipanel.GetComponent<WuPinBuZu>().InitData("元宝不足", "元宝不足,充充值吧 !", gameObject, "YuanbaoBuzu", null, "前往充值");
    }

    private void YuanbaoBuzu(GameObject go)
    {
        // When ShutDownCharge is set it returns early, and the popup stays open.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }
        UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
        GUIManage.Instance.HideRequestUI(gameObject);
        GUIManage.Instance.RequestFirstUI2("VipUI");
        VipControl.Instance.showCZ();
    }

    public void yuanbaoBuzu(GameObject go)
    {
        // This public variant closes TipsDaoJuYong instead of WuPinBuZu before switching to VipUI.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            return;
        }
        if (GameObject.Find("TipsDaoJuYong") != null)
        {
            UITools.destroyGameObject(GameObject.Find("TipsDaoJuYong"));
        }
        GUIManage.Instance.HideRequestUI(gameObject);
        GUIManage.Instance.RequestFirstUI2("VipUI");
        VipControl.Instance.showCZ();
    }

    public void ShopGoodsSucced()
    {
        // Shows the message only while enabled, but always refreshes through DataUpUI.
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo("购买成功!");
        }
        DataUpUI();
    }

    //点击恢复状态的商店道具
    private void CGLDaoJu()
    {
        // Opens TipsDaoJuYong for the goods in goodsCGLDic and shows the current disciple's
        // chengGongLv. Its buttons call ShopCGLGods and UseCGLGoods by name.
        Transform daojuyongUI = cloneTransform(Resources.Load("UI/Tips/TipsDaoJuYong") as GameObject, GameObject.Find("UI").transform, "TipsDaoJuYong", new Vector3(0, 0, -20f), Vector3.one);
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        xiulianGoodsVODic = getXiuLianGoodsVODic(goodsVODic, goodsCGLDic);
        diziHeroDic = schoolInfoVO.diZiList;
        ChangeRole(currentDiziVO, diziHeroDic);
        xiulianGoodsVODic = getXiuLianGoodsVODic(goodsVODic, goodsCGLDic);
        daojuyongUI.GetComponent<DaoJuYongControl>().InitAndData("恢复状态", "当前修炼成功率:  " + currentDiziVO.diziXiuLian.chengGongLv + "%", goodsCGLDic, gameObject, "ShopCGLGods", "UseCGLGoods");
    }

    public void UseCGLGoods(GameObject buttonGo)
    {
        // Sends the use request for the current disciple with the clicked GoodsData's id. The item
        // count is not checked here.
        if (buttonGo.GetComponent<GUIItem>() != null && buttonGo.GetComponent<GUIItem>().GameProperty != null)
        {
            if (buttonGo.GetComponent<GUIItem>().GameProperty is GoodsData)
            {
                XiuLianDaoJuNetWork daojuXiuLian = new XiuLianDaoJuNetWork(currentDiziVO.showId, currentDiziVO.id, (buttonGo.GetComponent<GUIItem>().GameProperty as GoodsData).id);
                NetFacade.GetInstance().SendNotification("XiuLian_DaoJu", daojuXiuLian);
            }
        }
    }

    private void ShopCGLGods(GameObject buttonGo)
    {
        // Same purchase rule as ShopXiuLianPaiGoods, but the tip stays open, so DataUpUI can later
        // refresh its text.
        if (buttonGo.GetComponent<GUIItem>() != null && buttonGo.GetComponent<GUIItem>().GameProperty != null)
        {
            if (buttonGo.GetComponent<GUIItem>().GameProperty is GoodsData)
            {
                GoodsData shopGoods = buttonGo.GetComponent<GUIItem>().GameProperty as GoodsData;
                schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
                if (shopConfigDic.ContainsKey(shopGoods.id) && schoolInfoVO.yuanBao >= shopConfigDic[shopGoods.id].zkPrice)
                {
                    game.util.Dictionary ge = new game.util.Dictionary();
                    ge["SP_Id"] = shopConfigDic[shopGoods.id].id;
                    ge["num"] = 1;
                    ge["type"] = 1;
                    NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, ge);
                }
                else
                {
                    YuanBaoBuZu(buttonGo);
                }
            }
        }
    }

    // 购买修炼牌去修炼刷新 使用修炼牌
    private void UseXiuLianPaiDaoJu(GameObject go)
    {
    }

    /// <summary>
    /// 道具使用返回
    /// </summary>
    public void UseDaoJuResult(bool isbool)
    {
        // The message depends on isEnable, but the refresh always runs.
        if (isEnable)
        {
            if (isbool)
            {
                SystemInfoControl.Instance.ShowInfo("使用成功，刷新数据!");
            }
            else
            {
                SystemInfoControl.Instance.ShowInfo("使用不成功，再试一次!");
            }
        }
        DataUpUI();
    }

    //修改弟子状态网络返回后刷新
    public void DataUpUI()
    {
        // Re-reads the proxy and refreshes the disciple, goods and labels, then the filtered goods
        // list.
        schoolInfoVO = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        goodsVODic = schoolInfoVO.goodsList;
        diziHeroDic = schoolInfoVO.diZiList;
        ChangeRole(currentDiziVO, diziHeroDic);
        UIChangeEvent(goodsVODic, schoolInfoVO);

        xiulianGoodsVODic = getXiuLianGoodsVODic(goodsVODic, goodsCGLDic);
        // Only an open TipsDaoJuYong is reinitialised; the lookup is by object name.
        if (GameObject.Find("TipsDaoJuYong") != null)
        {
            GameObject.Find("TipsDaoJuYong").GetComponent<DaoJuYongControl>().InitAndData("恢复状态", "当前修炼成功率:  " + currentDiziVO.diziXiuLian.chengGongLv + "%", goodsCGLDic, gameObject, "ShopCGLGods", "UseCGLGoods");
        }
    }

    //关闭
    private void Close()
    {
        // A pending guide step 112 is completed before the panel is removed.
        if (GuideManager.NowIndex == 112 && DataManager.GetGuild("112") == 0)
        {
            GuideManager.Instance.GuildClickFun();
        }
        // Removes this panel through GUIManage, then calls ShowRequestUI with null.
        GUIManage.Instance.RemoveRequestUI(gameObject);
        GUIManage.Instance.ShowRequestUI(null);
    }
    #endregion
}
