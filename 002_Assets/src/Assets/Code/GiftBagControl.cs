/*
 * Shows a gift bag panel that lists goods and runs a caller-supplied action when its confirm
 * button is pressed. A caller first passes a button label, a ';'-separated goods string and an
 * optional callback to AddInfoData, then calls show. show builds the panel prefab once, wires its
 * close and confirm buttons to CloseItem and MyClick through UIButtonMessage, and adds one
 * GiftItem per goods entry. Each item keeps its id as its object name and its count in a
 * dictionary, and ShowTipsNew reads both when the item is clicked. Confirm runs the callback and
 * closes the panel after a short delay, and closing destroys the panel and clears the stored data.
 */
using UnityEngine;
using System.Collections;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using game.model.vo.goods;

public class GiftBagControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance stays null until a GiftBagControl has awoken, and the most
    /// recently awoken one replaces any earlier one.
    /// </summary>
    private static GiftBagControl giftBag = null;//静态对象  
    /// <summary>
    /// Created on the first show and destroyed in CloseItem; while it is null, show must rebuild
    /// it.
    /// </summary>
    private GameObject tipsGift = null;//物品面板  
    /// <summary>
    /// Filled by AddInfoData and read by show and MyClick, so AddInfoData must run before show;
    /// CloseItem sets it back to null.
    /// </summary>
    private ButtonInfo bi;//数据类  
    /// <summary>
    /// Holds the confirm button between MyClick and the delayed coroutine that passes it to
    /// CloseItem.
    /// </summary>
    private GameObject delgameObj;//校验引导时要用到的临时变量  
    /// <summary>  
    /// 创建时实例化静态对象  
    /// </summary>  
    public static GiftBagControl Instance
    {
        get
        {
            return giftBag;
        }
    }

    void Awake()
    {
        giftBag = this;
    }

    /// <summary>
    /// Because v is declared params object[], bi.cb(bi.v) passes the stored array itself as the
    /// argument list rather than wrapping it in a new one.
    /// </summary>
    public delegate void CallBack(params object[] v);

    //数据类，  
    //name：在背包别的位置打开界面显示的按钮名字  
    //goods：道具名字集合  
    //cb   ：委托，在点击确认要执行的操作  
    //v    ：委托的参数  
    public class ButtonInfo
    {
        public string name;
        public string[] goods;
        public CallBack cb;
        public object[] v;
    }

    #region 外边调取方法  
    /// <summary>  
    /// 数据初始化  
    /// </summary>  
    /// <param name="butName">在背包别的位置打开界面显示的按钮名字</param>  
    /// <param name="gifts">道具名字集合,以;分割</param>  
    /// <param name="callBack">在点击确认要执行的操作</param>  
    /// <param name="v">委托的参数</param>  
    public void AddInfoData(string butName, string gifts, object[] v = null, CallBack callBack = null)
    {
        bi = new ButtonInfo();
        bi.name = butName;
        bi.v = v;
        bi.cb = callBack;
        // For example "10001_1;4031391_2" yields two entries, and each entry must contain '_'
        // because setItem reads the part after it.
        bi.goods = gifts.Split(';');
    }

    /// <summary>  
    /// 显示道具面板  
    /// </summary>  
    public void show()
    {
        if (tipsGift == null) //第一次显示时初始化面板和值  
        {
            tipsGift = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsGift"));
            tipsGift.transform.parent = transform;
            tipsGift.transform.localPosition = Vector3.zero;
            tipsGift.transform.localScale = Vector3.one;

            // Both buttons send their message to this object, so CloseItem and MyClick here
            // receive the clicks.
            UIButtonMessage UIBM = tipsGift.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
            UIBM.target = gameObject;
            UIBM.functionName = "CloseItem";

            UIButtonMessage UIBM2 = tipsGift.transform.Find("ButtonUpgrade").gameObject.AddComponent<UIButtonMessage>();
            UIBM2.target = gameObject;
            UIBM2.functionName = "MyClick";
        }
        // The label and the items are refreshed on every call, including when the panel is reused.
        UITools.SetUILabel(tipsGift.transform.FindChild("ButtonUpgrade/Label"), bi.name);

        // i caches the entry count and j walks the entries in order, adding one GiftItem per
        // entry.
        for (int i = bi.goods.Length, j = 0; j < i; j++)
        {
            setItem(bi.goods[j]);
        }

        gameObject.SetActive(true);
        // On guide step 25 the guide points at the confirm button, and on any other step no guide
        // is shown.
        if (GuideManager.NowIndex == 25)
        {
            GuideManager.Instance.showGuide((int)GuideManager.NowIndex, tipsGift.transform.Find("ButtonUpgrade").gameObject, new Vector2(-111.4216f, 29.20236f), new Vector3(0, 0, 0));
        }
    }

    /// <summary>  
    /// 道具设定具体操作  
    /// </summary>  
    /// <param name="goods">道具的名字 如4031391_2 里，4031391 是道具名字，2是数量</param>  
    private void setItem(string goods)
    {
        // Parts after a second '_' are ignored; an entry without '_' leaves gs with one element,
        // so gs[1] throws.
        string[] gs = goods.Split('_');
        string id = gs[0];
        goodsItemNew(id, gs[1]);
    }

    private void goodsItemNew(string id, string num)
    {
        // Each item is a new prefab instance placed under the panel's grid, so it is destroyed
        // along with the panel in CloseItem.
        Transform item = (Instantiate(Resources.Load("UI/Tips/GiftItem")) as GameObject).transform;
        item.parent = tipsGift.transform.FindChild("Panel/UIGrid");
        item.localPosition = -Vector3.forward;
        item.localScale = Vector3.one;

        // ShowTipsNew receives this dictionary on click, which gives it the parsed count and the
        // item whose name holds the id.
        game.util.Dictionary data = new game.util.Dictionary();
        data["number"] = System.Convert.ToInt32(num);
        data["target"] = item.gameObject;
        UIButtonMessage UIBM2 = item.gameObject.AddComponent<UIButtonMessage>();
        UIBM2.target = gameObject;
        UIBM2.functionName = "ShowTipsNew";
        UIBM2.data = data;

        // The name carries the id string that ShowTipsNew and ShowTips parse back into a number.
        item.name = id;
        UITools.setSoltHelper(item,
            item.FindChild("Label1"),
            item.FindChild("slot1/Sprite (MPXX0039)"),
            UITools.GetQuality1,
            item.FindChild("slot1/Texture"),
            item.FindChild("Label3"),
            System.Convert.ToInt32(num),
            System.Convert.ToInt32(id),
            item.FindChild("hunpo")
            );
        // Positive ids are sorted by digit count: seven-digit ids are read from the equip config
        // and five-digit ids from the DiZi config; other lengths keep only what setSoltHelper set.
        if (System.Convert.ToInt32(id) > 0)
        {
            if (id.Length == 7 )
            {
                EquipData equipDa = EquipConfigData.getSelf().getEquipData(System.Convert.ToInt32(id));
                // Only entries whose suitID is not -1 get the taozhuang frame, colored by pinZhi,
                // and their default slot sprite is hidden.
                if (equipDa.suitID != -1)
                {
                    UITools.SetUISprite6(item.FindChild("slot1/taozhuang/kuang"), equipDa.pinZhi);
                    item.FindChild("slot1/taozhuang").gameObject.SetActive(true);
                    item.FindChild("slot1/Sprite (MPXX0039)").gameObject.SetActive(false);
                }
            }
            else if (id.Length == 5)
            {
                // The indexer throws if the id is not a key of dataDic.
                DiZiData dizidata = DiZiCofigData.getSelf().dataDic[System.Convert.ToInt32(id)];
                // Quality 5 and quality 6 set different zi sprites, and a quality above 6 shows
                // the frame with zi left unchanged.
                if (dizidata.quality > 4)
                {
                    item.FindChild("slot1/taozhuang").gameObject.SetActive(true);
                    item.FindChild("slot1/taozhuang/kuang").GetComponent<UISprite>().spriteName = "taozhuang1";
                    if (dizidata.quality == 5)
                    {
                        item.FindChild("slot1/taozhuang/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (dizidata.quality == 6)
                    {
                        item.FindChild("slot1/taozhuang/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    item.FindChild("slot1/taozhuang").gameObject.SetActive(false);
                }
            }
        }
        else 
        {
            // A zero or negative id uses its absolute value, so -10001 becomes 10001, and only a
            // five-digit result is looked up; an id of 0 gives "0" and is skipped.
            int tempHun2 = System.Math.Abs( System.Convert.ToInt32(id));
            if (tempHun2.ToString().Length == 5 )
            {
                DiZiData dizidata = DiZiCofigData.getSelf().dataDic[tempHun2];
                if (dizidata.quality > 4)
                {
                    item.FindChild("slot1/taozhuang").gameObject.SetActive(true);
                    item.FindChild("slot1/taozhuang/kuang").GetComponent<UISprite>().spriteName = "taozhuang1";
                    if (dizidata.quality == 5)
                    {
                        item.FindChild("slot1/taozhuang/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                    }
                    else if (dizidata.quality == 6)
                    {
                        item.FindChild("slot1/taozhuang/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                    }
                }
                else
                {
                    item.FindChild("slot1/taozhuang").gameObject.SetActive(false);
                }
            }
        
        }
    }

    /// <summary>  
    /// 得到道具详细信息  
    /// </summary>  
    /// <param name="gameObj"></param>  
    void ShowTips(GameObject gameObj)
    {
        Debug.Log("------------->>>" + gameObj.name);

        // The length of the object name picks the tip type: 6 characters for a skill, 7 for
        // equipment and 8 for goods; any other length shows nothing.
        switch (gameObj.name.Length)
        {
            case 6://hero  
                var vo = new HeroPlayerSkillVO();
                vo.orderId = int.Parse(gameObj.name);
                vo.lv = 1;
                Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin), null, null);
                Tips.ShowTips(TipsBigType.WuGong, vo);
                break;

            case 7://equip  
                var evo = new EquipVO2();
                evo.getEquipVO(int.Parse(gameObj.name));
                Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin), null, null);
                Tips.ShowTips(TipsBigType.ZhuangBie, evo);
                break;

            case 8:
                var gvo = new GoodsVO();
                gvo.id = int.Parse(gameObj.name);
                Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.GuanBin), null, null);
                Tips.ShowTips(TipsBigType.WuPin, gvo);
                break;
        }
    }

    void ShowTipsNew(game.util.Dictionary data)
    {
        GameObject gameObj = (GameObject)data["target"];
        int Number = (int)data["number"];

        // The id comes from the item name set in goodsItemNew, and the count comes from the click
        // data.
        int tempId = System.Convert.ToInt32(gameObj.name);
        UITools.showTips(tempId, Number);
        Debug.Log("------------->>>" + gameObj.name);
    }
    /// <summary>  
    /// 关闭界面  
    /// </summary>  
    /// <param name="target"></param>  
    void CloseItem(GameObject target)
    {
        gameObject.SetActive(false);
        // Destroying the panel also removes its GiftItem children, and clearing tipsGift makes the
        // next show rebuild it from the prefab.
        Destroy(tipsGift);
        tipsGift = null;

        bi = null;
        //清楚值  
    }
    /// <summary>  
    /// 点击确定按钮  
    /// </summary>  
    /// <param name="gameObj"></param>  
    void MyClick(GameObject gameObj)
    {
        //关闭面板，清楚值  
        if (bi.cb != null)
            bi.cb(bi.v);
        // The callback runs immediately with bi.v, while the panel closes only after the
        // 0.2-second wait, so the button is kept in delgameObj for that later call.
        delgameObj = gameObj;
        StartCoroutine(delayCheckGuide(0.2f));
    }

    IEnumerator delayCheckGuide(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CloseItem(delgameObj);
        // The step-26 check runs after the panel has closed and points the guide at the close
        // button of a packageUI clone found under this object's parent.
        if (GuideManager.NowIndex == 26)
        {
            GuideManager.Instance.showGuide((int)GuideManager.NowIndex, transform.parent.transform.Find("packageUI(Clone)/xingnangPanel/ButtonClose").gameObject, new Vector2(-111.4216f, 29.20236f), new Vector3(0, 0, 0));
        }
    }
    #endregion 外边调取方法  
}
