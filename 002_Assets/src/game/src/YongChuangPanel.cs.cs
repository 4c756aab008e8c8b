/*
 * Shows today's run summary from the player's chuang data and controls entry to a run. Start
 * caches the labels, sprites and button, then InitInfo fills them, and InitData lets other code
 * refresh the same fields later. YongChuang opens MojiaoUI2 and sends YONGCHUANG_PANEL only if
 * locDic holds at least four entries and not all runs are used. PaiHangBang opens the ranking UI.
 */
using UnityEngine;
using game.model.vo.HeroPlayer;
using game.util;
using game.log;
using game.facade;
using PureMVC.Patterns;

public class YongChuangPanel : MonoBehaviour
{
    Transform maxLV;
    Transform maxStar;
    Transform yiChuang;
    Transform shengYu;
    Transform chuangBtn;
    // Use this for initialization
    void Start()
    {
        maxLV = transform.Find("group/Label");
        maxStar = transform.Find("group/Label1");
        yiChuang = transform.Find("group/Sprite (maojiao0)");
        shengYu = transform.Find("group/Sprite (maojiao3)");

        chuangBtn = transform.Find("RightPanel/ButtonContuine/Sprite (yongchuang)");
        Log.log("Start");
        InitInfo();

    }

    public void InitData()
    {
        Log.log("InitData");
        InitInfo();
    }

    void InitInfo()
    {

        YongChuangInfo yInfo = KindUtil.GetHeroInfo().chuang;
        // Each cached transform is null-checked, so a call through InitData before Start has run
        // sets nothing.
        if (maxLV != null)
        {
            maxLV.GetComponent<UILabel>().text = "本门今日单场最多勇闯" + yInfo.maxYiChuang + "关,得星";
            maxStar.GetComponent<UILabel>().text = "" + yInfo.maxStar;
        }
        if (yiChuang != null)
        {
            yiChuang.GetComponent<UISprite>().spriteName = GetYiChuangNum(yInfo.yiChuang);
        }
        if (shengYu != null)
        {
            // The remaining count is maxChuang minus yiChuang, so 5 and 2 give the sprite
            // maojiao3.
            shengYu.GetComponent<UISprite>().spriteName = GetYiChuangNum(yInfo.maxChuang - yInfo.yiChuang);
        }
        if (chuangBtn != null)
        {
            // A nowGuanQian above 1 selects the jixu sprite, and 0 or 1 selects yongchuang.
            chuangBtn.GetComponent<UISprite>().spriteName = yInfo.nowGuanQian > 1 ? "jixu" : "yongchuang";
        }
    }
    void YongChuang()
    {
        SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();

        if (heroInfo.locDic.Count < 4)
        {
            SystemInfoControl.Instance.ShowInfo("至少上阵4人才能进入勇闯!");
           return;
        }

        // Equal counts mean no runs remain, so a message is shown and nothing opens.
        if (heroInfo.chuang.maxChuang == KindUtil.GetHeroInfo().chuang.yiChuang)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.JinRiYongChuanZiShuDao));
            return;
        }

        GUIManage.Instance.RequestFirstUI2("MojiaoUI2", new Dictionary());
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PANEL");
    }
    void PaiHangBang()
    {
        GUIManage.Instance.RequestFirstUI2("MojiaopaihangUI", new Dictionary());
    }

    private string GetYiChuangNum(int num)
    {
        string name = "maojiao" + num;
        Debug.LogError(7);

        return name;
    }
}
