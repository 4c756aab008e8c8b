/*
 * Shows a ranking list with tabs numbered 4 to 7. Start picks a tab from the player's config value
 * and sends a YONGCHUANG_PAIHANG request, GetData sends the same request for a clicked tab, and
 * ResponseFrush rebuilds the rows from a dictionary holding oldRank, rank and list. Each row's
 * look button routes back to ShowInfo, which uses the row's name as an index into the list kept in
 * _d and requests that entry's heroes. ShowHeroInfo then hides this panel and opens diziAboutUI.
 * Awake saves the scroll panel's position and clip so that each refresh can reset the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model.vo.HeroPlayer;
using game.util;
using game.log;
using game.facade;
using PureMVC.Patterns;


public class YongChuangPaiHangUI : MonoBehaviour
{
    /// <summary>
    /// These are the scroll panel's starting local position and clip range, captured in Awake and
    /// restored at the end of ResponseFrush so each new list appears in the starting view.
    /// </summary>
    Vector3 pos;
    Vector4 clip;
    void Awake()
    {
        UIPanel panel = transform.Find("Panel").GetComponent<UIPanel>();
        pos = panel.transform.localPosition;
        clip = panel.clipRange;
    }
    void Start()
    {
        grid = transform.Find("Panel/UIGrid");

        // The diziNum of the player's config row decides the starting tab. Only 4 to 7 have tabs,
        // so 6 checks Tab/6 and requests index 6, while 3 or 9 falls back to tab 4.
        int maxLv = ZhangMenConfigData.getSelf().getZhangMenData(KindUtil.GetHeroInfo().campLv).diziNum;
        if (maxLv >= 4 && maxLv <= 7)
        {
            transform.Find("Tab/" + maxLv).GetComponent<UICheckbox>().startsChecked = true;
            Dictionary d = new Dictionary();
            d["index"] = maxLv;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG", d);
        }
        else
        {
            transform.Find("Tab/" + 4).GetComponent<UICheckbox>().startsChecked = true;
            Dictionary d = new Dictionary();
            d["index"] = 4;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG", d);
        }

    }
    void Close()
    {
        GUIManage.Instance.CloseRequestUI(gameObject);
    }

    /// <summary>
    /// name=level对应的值
    /// </summary>
    void GetData(GameObject target)
    {
        // The tab object's name is its number, so a tab named 5 requests index 5.
        int index = Convert.ToInt16(target.name);
        Dictionary d = new Dictionary();
        d["index"] = index;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG", d);

    }
    /// <summary>
    /// 数据列表
    /// </summary>
    Transform grid;
    /// <summary>
    /// Holds the last response so ShowInfo can map a row index back to an entry of its list. It
    /// stays null until ResponseFrush runs, so ShowInfo depends on a response having arrived first.
    /// </summary>
    Dictionary _d;
    public void ResponseFrush(Dictionary d)
    {
        _d = d;
        // Setting parent to null detaches the child at once. Destroy is deferred to the end of the
        // frame, so without the detach childCount would not drop and the loop would not end.
        while (grid.childCount > 0)
        {
            Transform o = grid.GetChild(0);
            o.parent = null;
            Destroy(o.gameObject);
        }
        // A negative rank shows as not on the list.
        int oldRank = Convert.ToInt16(d["oldRank"]);
        ((UILabel)transform.Find("info/old").GetComponent<UILabel>()).text = "您昨日排名：" + (oldRank >= 0 ? oldRank + "" : "未上榜");
        int rank = Convert.ToInt16(d["rank"]);
        ((UILabel)transform.Find("info/now").GetComponent<UILabel>()).text = "预测今日排名：" + (rank >= 0 ? rank + "" : "未上榜");
        List<YongChuangPaiHangInfo> list = (List<YongChuangPaiHangInfo>)d["list"];
        GameObject item = (GameObject)Resources.Load("UI/element/MojiaoItem");

        Log.log(new object[] { "list:"+list.Count });
        for (int i = 0; i < list.Count; i++)
        {
            YongChuangPaiHangInfo info = list[i];
            GameObject o = (GameObject)GameObject.Instantiate(item);
            o.transform.parent = grid;
            o.transform.localScale = Vector3.one;
            // The row name is its list index, which ShowInfo reads back.
            o.name = i + "";

            ((UILabel)o.transform.Find("info/LabelName").GetComponent<UILabel>()).text = "" + info.name;
            ((UILabel)o.transform.Find("info/lv").GetComponent<UILabel>()).text = "" + info.lv;
            ((UILabel)o.transform.Find("info/lvNum").GetComponent<UILabel>()).text = "" + info.maxLevel;
            ((UILabel)o.transform.Find("info/star").GetComponent<UILabel>()).text = "" + info.maxStar;

            Transform ranking1 = o.transform.Find("Group/rank1");
            // The rank is split into digits, so 17 gives 1 and 7, shown by rank1 at x -400 and by
            // rank2. A one-digit rank such as 5 moves rank1 to x -388 and hides rank2.
            int sigleRank = info.rank % 10;
            int doubleRank = info.rank / 10;
            if (info.rank.ToString().Length > 1)
            {
                ranking1.localPosition = new Vector3(-400, ranking1.localPosition.y, ranking1.localPosition.z);
                ranking1.GetComponent<UISprite>().spriteName = "" + KindUtil.GetNumTexture1(doubleRank);
                ((UISprite)o.transform.Find("Group/rank2").GetComponent<UISprite>()).spriteName = "" + KindUtil.GetNumTexture1(sigleRank);
            }
            else
            {

                ranking1.localPosition = new Vector3(-388, ranking1.localPosition.y, ranking1.localPosition.z);
                ranking1.GetComponent<UISprite>().spriteName = "" + KindUtil.GetNumTexture1(sigleRank);
                ((UISprite)o.transform.Find("Group/rank2").GetComponent<UISprite>()).gameObject.SetActive(false);
            }

            // VIP levels of 10 and up use two sprites, so 12 shows 1 in vip1 and 2 in vip2. Below
            // 10, vip2 is hidden.
            if (info.vip < 10)
            {
                ((UISprite)o.transform.Find("Group/vip1").GetComponent<UISprite>()).spriteName = "" + KindUtil.GetNum2(info.vip);
                ((UISprite)o.transform.Find("Group/vip2").GetComponent<UISprite>()).gameObject.SetActive(false);
            }
            else
            {
                ((UISprite)o.transform.Find("Group/vip1").GetComponent<UISprite>()).spriteName = "" + KindUtil.GetNum2(info.vip / 10);
                ((UISprite)o.transform.Find("Group/vip2").GetComponent<UISprite>()).gameObject.SetActive(true);
                ((UISprite)o.transform.Find("Group/vip2").GetComponent<UISprite>()).spriteName = "" + KindUtil.GetNum2(info.vip % 10);
            }

            // Clicking the button makes NGUI call ShowInfo on this object, passing the button,
            // whose parent is the row.
            UIButtonMessage msg = ((Transform)o.transform.Find("ButtonLook")).gameObject.AddComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "ShowInfo";
        }
        // Asks UIGrid to lay out the new rows.
        grid.GetComponent<UIGrid>().repositionNow = true;

        UIPanel panel = transform.Find("Panel").GetComponent<UIPanel>();
        panel.transform.localPosition = pos;
        panel.clipRange = clip;
    }

    void ShowInfo(GameObject target)
    {
        // ButtonLook is a direct child of the row, so its parent's name is the row index set in
        // ResponseFrush.
        int index = Convert.ToInt16(target.transform.parent.name);
        Dictionary d = new Dictionary();
        d["index"] = ((List<YongChuangPaiHangInfo>)_d["list"])[index].id;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG_GETHERO", d);

    }
    public void ShowHeroInfo(Dictionary<int, HeroPlayerInfoVO> d)
    {
        // Hides this panel rather than closing it, then opens diziAboutUI with the hero dictionary
        // under otherList.
        gameObject.SetActive(false);
        Dictionary dd = new Dictionary();
        dd["otherList"] = d;
        GUIManage.Instance.RequestFirstUI2("diziAboutUI", dd);
    }
}
