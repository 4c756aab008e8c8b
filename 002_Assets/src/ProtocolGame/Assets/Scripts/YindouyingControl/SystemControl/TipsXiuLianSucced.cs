/*
 * Shows the popup for a successful cultivation. InitAndData accepts only a XiuLianClient and looks
 * up its XiuLianID in the cultivation config, then shows the description and a gain of
 * zengjiashuxing times Beishu, for example 5 × 2 shows "+10", colored by pinzhi. On enable it
 * waits 0.2 seconds and shows guide step 111 on its Button if that step is pending. Close advances
 * that step and destroys the popup, and OnDestroy asks DiZiXiuLianControl to rerun its guide
 * check.
 */
using UnityEngine;
using System.Collections;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo;
using game.model.vo.goods;
using game.util;
using game.facade.data;
using game.facade.net;
using com.game.common.config.configData;

public class TipsXiuLianSucced : MonoBehaviour {
    private bool isInit;
    private int xiulianID;
    void OnEnable()
    {
        StartCoroutine("guideCheck");
    }
    private void InitData()
    {
        isInit = true;
    }
    private void UpdateData()
    {
    }
    private void InitAndData(System.Object data)
    {
        if (data == null)
        {
            return;
        }
        if (data is XiuLianClient)
        {   
            InitUI(data as XiuLianClient);
            isInit = true;
        }
    }
    private void UpdateAndData(System.Object data)
    {
    }

    private void InitUI(XiuLianClient xiulian)
    {
        // An unknown XiuLianID leaves the labels as they are.
        if (XiuLianConfigData.getSelf().getXiiuLianDataDic().ContainsKey(xiulian.XiuLianID))
        {
            XiuLianData data = XiuLianConfigData.getSelf().getXiiuLianDataDic()[xiulian.XiuLianID];
            UITools.SetUILabel(transform.FindChild("Font/AddTitle"), data.zengjiamiaoshu + ":");
            UITools.SetUILabel3(transform.FindChild("Font/AddValue"), "+" + (data.zengjiashuxing * xiulian.Beishu), data.pinzhi);
        }
    }
    private void UpdateUI()
    {
    }
    private void Close(GameObject go)
    {
        if (GuideManager.NowIndex == 111 && DataManager.GetGuild("111") == 0)
        {
            GuideManager.Instance.GuildClickFun();
        }
        UITools.destroyGameObject(gameObject);
    }
    void OnDestroy()
    {
        if (DiZiXiuLianControl.instance != null)
            DiZiXiuLianControl.instance.guideCheckFunc();
    }
    private IEnumerator guideCheck()
    {
        yield return new WaitForSeconds(0.2f);
        if (GuideManager.NowIndex == 111 && DataManager.GetGuild("111") == 0)
        {
            GuideManager.Instance.showGuide(111, transform.FindChild("Button").gameObject, Vector2.zero, Vector3.zero);
        }
    }
}
