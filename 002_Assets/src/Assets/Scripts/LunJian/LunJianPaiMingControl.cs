/*
 * Runs a paged arena ranking screen: InitData records the static instance, requests rankings over
 * the net facade and resets the go-to label, and each UpdateData call with a LunJianPaiMingVO
 * rebuilds the row list from a prefab. Rows carry ids in GUIItem components that the report and
 * detail click handlers read back. The VO is kept in data so the page buttons and the go-to button
 * can request neighbouring or typed page numbers. Awake saves the scroll panel's starting offset
 * and clip so every rebuild can return to the top.
 */
using game.model.vo;
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;

/// <summary>
/// 论剑排名界面
/// </summary>
public class LunJianPaiMingControl : GUIControl
{
    /// <summary>
    /// Captured once in Awake, before any rebuild, so UpdateData can put the panel back at its
    /// initial scroll offset.
    /// </summary>
    private Vector3 pos;
    private Vector4 clip;

    private LunJianPaiMingVO data;

    /// <summary>
    /// Assigned in InitData, so Instance is null until InitData has run.
    /// </summary>
    private static LunJianPaiMingControl paiMing;

    public static LunJianPaiMingControl Instance
    {
        get
        {
            return paiMing;
        }
    }

    private void Awake()
    {
        UIPanel u = transform.Find("Panel").GetComponent<UIPanel>();
        pos = u.transform.localPosition;
        clip = u.clipRange;
    }

    protected override void InitData()
    {
        paiMing = this;
        // Sends -1 rather than a page number; later paging requests send real page numbers taken
        // from data.
        NetFacade.GetInstance().SendNotification( "GET_PAIMING_C", -1);
        setGoto(1);
        
    }

    public override void UpdateData(params object[] v)
    {
        // Deletes old rows by name until the first missing index, so it relies on rows being named
        // contiguously from 0, which the build loop below keeps.
        for (int i = 0; ; i++)
        {
            Transform tran = transform.FindChild("Panel/UIGrid/LunJianitem" + i);
            if (tran != null)
            {
                NGUITools.Destroy(tran.gameObject);
            }
            else
            {
                break;
            }
        }

        // Kept for onClickPage and onClickGoto, which read pageNo and pageTotal from it, so those
        // handlers need at least one UpdateData first.
        data = (LunJianPaiMingVO)v[0];
        setSelfPaiMing(data.selfPaiMing);

        List<PaiMingInfo> list = data.list;
        Debug.Log("LunJianPaiMingControl--------->>" + list.Count);

        GameObject go = (GameObject)Resources.Load("UI/element/LunJianitem");
        for (int i = 0; i < list.Count; i++)
        {
            Transform tran = ((GameObject)Instantiate(go)).transform;
            BoxCollider cd = tran.GetComponent<BoxCollider>();
            tran.parent = transform.FindChild("Panel/UIGrid");
            Vector3 po = Vector3.zero;
            // Rows stack by collider height plus a fixed 5: with height 80, row 2 sits at y =
            // -(80*2 + 5) = -165.
            po.y = -(cd.size.y * i + 5);
            tran.localPosition = po;
            tran.localScale = Vector3.one;
            tran.name = "LunJianitem" + i;

            // index is zero-based, so index 0 displays as "1".
            UITools.SetUILabel(tran.FindChild("LabelNumber"), (list[i].index + 1).ToString());
            UITools.SetUILabel(tran.FindChild("LabelLevel"), "竞技等级" + list[i].level + "级");
            UITools.SetUILabel(tran.FindChild("LabelName"), list[i].playerName);
            // The sign of lvlF picks the sprite and an NGUI colour tag; nonzero values are shown
            // plus one, so -3 shows "-2" and 2 shows "3", while 0 shows no text.
            if (list[i].lvlF == 0)
            {
                UITools.SetUILabel(tran.FindChild("LabelShuzi"), string.Empty);
                tran.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "58";
            }
            else if (list[i].lvlF < 0)
            {
                UITools.SetUILabel(tran.FindChild("LabelShuzi"), "[21a500]" + (list[i].lvlF+1));
                tran.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "59";
            }
            else
            {
                UITools.SetUILabel(tran.FindChild("LabelShuzi"), "[ff0000]" + (list[i].lvlF+1));
                tran.FindChild("Sprite (60)").GetComponent<UISprite>().spriteName = "60";
            }
            
            UITools.SetUILabel(tran.FindChild("LabelVIP"), "[fef500]VIP" + list[i].vipLvl);
            tran.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = list[i].expScale;
            UITools.SetUILabel(tran.FindChild("Progress Bar/Label"), "经验:" + list[i].exp);

            // Each row gets new UIButtonMessage and GUIItem components; GameProperty holds the id
            // that the click handler later casts back to int.
            UIButtonMessage i2 = tran.FindChild("ButtonDetailed").gameObject.AddComponent<UIButtonMessage>();
            GUIItem gi = tran.FindChild("ButtonDetailed").gameObject.AddComponent<GUIItem>();
            gi.GameProperty = list[i].lastResultId;
            i2.functionName = "clickZhanBao";
            i2.trigger = UIButtonMessage.Trigger.OnClick;
            i2.includeChildren = true;
            i2.target = gameObject;

            i2 = tran.FindChild("ButtonFind").gameObject.AddComponent<UIButtonMessage>();
            gi = tran.FindChild("ButtonFind").gameObject.AddComponent<GUIItem>();
            gi.GameProperty = list[i].roleId;
            i2.functionName = "clickViewXiangQing";
            i2.trigger = UIButtonMessage.Trigger.OnClick;
            i2.includeChildren = true;
            i2.target = gameObject;
        }
        // Shows the page as "pageNo/pageTotal", for example "3/10".
        UITools.SetUILabel(transform.FindChild("LabelPage"), data.pageNo + "/" + data.pageTotal);
       
        UIPanel u = transform.Find("Panel").GetComponent<UIPanel>();
        u.transform.localPosition = pos;
        u.clipRange = clip;
    }

    /// <summary>
    /// 查看详情
    /// </summary>
    /// <param name="gameObj"></param>
    void clickViewXiangQing(GameObject gameObj)
    {
        GUIItem gi = gameObj.GetComponent<GUIItem>();
        NetFacade.GetInstance().SendNotification("VIEW_XIANGQING_C", (int)gi.GameProperty);
        Debug.Log("clickViewXiangQing = " + gi.GameProperty);
    }
    //点击战报
    void clickZhanBao(GameObject gameObj)
    {
        GUIItem gi = gameObj.GetComponent<GUIItem>();
        // Stamps the start time and sets the check flag on MainUICtroler before the report request
        // goes out, the same steps qiangduo takes.
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        NetFacade.GetInstance().SendNotification("ZHANBAO_C", (int)gi.GameProperty);

        Debug.Log("clickZhanBao = " + gi.GameProperty);
    }
    //显示您当前的排名
    public void setSelfPaiMing(int index)
    {
        // index is zero-based: 0 shows "您的排名：1".
        UITools.SetUILabel(transform.FindChild("LabelPaiMing"), "您的排名：" + (index + 1));
    }

    void setGoto(int num)
    {
        UITools.SetUILabel(transform.FindChild("ButtonLabel/Label"), num.ToString());
    }

    void onClickPage(GameObject gameObj)
    {
        // Any button not named ButtonDown counts as previous page; requests stay within
        // 1..pageTotal, so page 1 never asks for page 0.
        if (gameObj.name == "ButtonDown")
        {
            if (data.pageNo < data.pageTotal)
            {
                NetFacade.GetInstance().SendNotification("GET_PAIMING_C", data.pageNo + 1);
            }
        }
        else
        {
            if (data.pageNo > 1)
            {
                NetFacade.GetInstance().SendNotification("GET_PAIMING_C", data.pageNo - 1);
            }
        }
        // Logs the current page, which only changes when the reply arrives through UpdateData.
        Debug.Log("onClickPage--------->>>>" + data.pageNo);
    }

    void onClickGoto(GameObject gameObj)
    {
        int i = 0;
        // Non-numeric label text aborts. Otherwise it clamps: 15 with pageTotal 10 becomes 10, and
        // 0 becomes 1. The request is skipped when the result equals the current page.
        if (!int.TryParse(transform.FindChild("ButtonLabel/Label").GetComponent<UILabel>().text, out i))
        {
            return;
        }
        if (i > data.pageTotal)
        {
            i = data.pageTotal;
        }
        if (i < 1)
        {
            i = 1;
        }
        if (i != data.pageNo)
        {
            NetFacade.GetInstance().SendNotification("GET_PAIMING_C", i);
        }
        Debug.Log("onClickGoto--------->>>>" + i);
    }
    protected override void Close()
    {
        // Restores the parent screen's background and shows it only when a LunJianControl instance
        // exists; removal from the GUI list happens either way.
        if (LunJianControl.Instance)
        {
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
            LunJianControl.Instance.isShow(true);
        }
        GUIManage.Instance.removeUIFromList(gameObject);
    }
}
