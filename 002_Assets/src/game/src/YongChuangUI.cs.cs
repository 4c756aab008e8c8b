/*
 * Shows the current run stage from the player's chuang data. InitData fills five attribute bonus
 * rows, a three-digit stage number, star and award counts, and three opponent pictures. StartAtk
 * takes a clicked button named Button1 to Button3, throttles repeat clicks and sends
 * YONGCHUANG_ATTACK with the matching guanQia entry. CheckToShowAttr opens an attribute choice
 * popup that names SelectAttr on this object as its callback, and SelectAttr sends the chosen
 * index with YONGCHUANG_SELECTATTR.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game.util;
using game.log;
using game.facade;
using PureMVC.Patterns;

public class YongChuangUI : MonoBehaviour
{
    /// <summary>
    /// Holds the Time.time of the last accepted StartAtk click. It starts at zero, so clicks in the
    /// first two seconds of play are also ignored.
    /// </summary>
    float CurrentTime;

    // Use this for initialization

	void Start () {
	
	}

	public void InitData () {
        YongChuangInfo yInfo =  KindUtil.GetHeroInfo().chuang;
        Log.log("yInfo.addAttr.Count:"+yInfo.nowAddAttr.Count);
        // A non-empty nowAddAttr is read at indexes 0 to 4, so it must then hold at least five
        // entries, each with name and data keys. Labels 1 to 5 take the attribute names and Labels
        // 6 to 10 their percentages, paired in order.
        if (yInfo.nowAddAttr.Count > 0)
        {
            Log.log(yInfo.nowAddAttr[0]["data"]);
            // The data value is a fraction scaled to a whole percent, so 0.15 gives 15 and the
            // text [238e23]+15%. The green color tag is added only when the value is above zero,
            // so zero shows a plain +0%.
            int value = Convert.ToInt32(Convert.ToSingle(yInfo.nowAddAttr[0]["data"]) * 100);
            Log.LogError("勇闯数据加成00》》" + value);
            Log.LogError("勇闯数据名字00》》" + yInfo.nowAddAttr[0]["name"].ToString());
            // The attribute name is used as a key into ShuXingJianSuoConfigData, and that entry's
            // show text is what the label displays.
            transform.Find("group/Label1").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[yInfo.nowAddAttr[0]["name"].ToString()].show;
            transform.Find("group/Label6").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";

            value = Convert.ToInt32(Convert.ToSingle(yInfo.nowAddAttr[1]["data"]) * 100);
            Log.LogError("勇闯数据加成11》》" + value);
            Log.LogError("勇闯数据名字11》》" + yInfo.nowAddAttr[1]["name"].ToString());
            transform.Find("group/Label2").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[yInfo.nowAddAttr[1]["name"].ToString()].show;
            transform.Find("group/Label7").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";

            value = Convert.ToInt32(Convert.ToSingle(yInfo.nowAddAttr[2]["data"]) * 100);
            Log.LogError("勇闯数据加成22》》" + value);
            Log.LogError("勇闯数据名字22》》" + yInfo.nowAddAttr[2]["name"].ToString());
            transform.Find("group/Label3").GetComponent<UILabel>().text = "" +  ShuXingJianSuoConfigData.getSelf().data[yInfo.nowAddAttr[2]["name"].ToString()].show;
            transform.Find("group/Label8").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";

            value = Convert.ToInt32(Convert.ToSingle(yInfo.nowAddAttr[3]["data"]) * 100);
            Log.LogError("勇闯数据加成33》》" + value);
            Log.LogError("勇闯数据名字33》》" + yInfo.nowAddAttr[3]["name"].ToString());
            transform.Find("group/Label4").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[yInfo.nowAddAttr[3]["name"].ToString()].show;
            transform.Find("group/Label9").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";

            value = Convert.ToInt32(Convert.ToSingle(yInfo.nowAddAttr[4]["data"]) * 100);
            Log.LogError("勇闯数据加成44》》" + value);
            Log.LogError("勇闯数据名字44》》" + yInfo.nowAddAttr[4]["name"].ToString());
            transform.Find("group/Label5").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[yInfo.nowAddAttr[4]["name"].ToString()].show;
            transform.Find("group/Label10").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";
        }

        // All three digits are reset to 0 first, so a shorter stage number keeps leading zeros,
        // and stage 37 shows 0, 3, 7.
        transform.Find("group/bai").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);
        transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);
        transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);

        char[] aChar = yInfo.nowGuanQian.ToString().ToCharArray();
        if (aChar.Length ==1)
        {
            transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32( aChar[0].ToString()));
        }else if (aChar.Length == 2)
        {
            transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(aChar[0].ToString()));
            transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(aChar[1].ToString()));
        }
        else
        {
            // Any length other than one or two fills the digits from the first three characters.
            transform.Find("group/bai").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(aChar[0].ToString()));
            transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(aChar[1].ToString()));
            transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(aChar[2].ToString()));
        }

        transform.Find("group/Label12").GetComponent<UILabel>().text = "" + yInfo.nowStar;
        transform.Find("group/Label14").GetComponent<UILabel>().text = "" + yInfo.shengYuStar;
        transform.Find("group/Label16").GetComponent<UILabel>().text = "" + yInfo.shengYuGetAward;

        transform.Find("Label").GetComponent<UILabel>().text = "本门今日单场最多勇闯" + yInfo.maxYiChuang + "关,得星";
        transform.Find("Label1").GetComponent<UILabel>().text = "" + yInfo.maxStar;

        List<ChuangGuanQia> guanQia = yInfo.guanQia;
        // A non-empty guanQia is read at indexes 0 to 2. Entry 0 is shown on Button3 and entry 2
        // on Button1, the same order StartAtk maps back.
        if (guanQia != null && guanQia.Count > 0)
        {
            string id = DiZiCofigData.getSelf().dataDic[guanQia[0].diZiId].showId;
            // The texture path uses the showId as both the folder and the file prefix, followed by
            // _shenti.
            Texture2D t = (Texture2D)Resources.Load("role/" + id + "/" + id + "_shenti");
            transform.Find("Button3/show").GetComponent<UITexture>().mainTexture = t;

            id = DiZiCofigData.getSelf().dataDic[guanQia[1].diZiId].showId;
           t = (Texture2D)Resources.Load("role/" + id + "/" + id + "_shenti");
            transform.Find("Button2/show").GetComponent<UITexture>().mainTexture = t;

            id = DiZiCofigData.getSelf().dataDic[guanQia[2].diZiId].showId;
            t = (Texture2D)Resources.Load("role/" + id + "/" + id + "_shenti");
            transform.Find("Button1/show").GetComponent<UITexture>().mainTexture = t;
        }
    }

    public bool  CheckToShowAttr()
    {
        List<Dictionary> addAttr = KindUtil.GetHeroInfo().chuang.addAttr;
        // The popup opens only when addAttr has entries and more than three shengYuStar remain, so
        // 3 stars returns false and shows no popup. The return value tells the caller whether the
        // popup opened.
        if (addAttr != null && addAttr.Count > 0 && KindUtil.GetHeroInfo().chuang.shengYuStar>3)
        {
            Dictionary _data = new Dictionary();
            _data["target"] = gameObject;
            _data["functionName"] = "SelectAttr";
            TanChuKuangControl.Instance.Show(TanChuKuangType.YongChuangAddAttr, _data);
            return true;
        }

        return false;
    }

    void SelectAttr(Dictionary data)
    {
        TanChuKuangControl.Instance.Close();
        // The data entry holds the chosen option index, which is passed on unchanged as index.
        int index = Convert.ToInt32(data["data"]);
        Log.log("select index:" + index);

        Dictionary d = new Dictionary();
        d["index"] = index;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_SELECTATTR",d);
    }

    void StartAtk(GameObject g)
    {
        // A click less than two seconds after the last accepted one is dropped without updating
        // CurrentTime.
        if (Time.time - CurrentTime < 2.0f)
        {
            return;
        }
        CurrentTime = Time.time;

        string name = g.name;
        int index = 0;
       
        // Button3, Button2 and Button1 map to guanQia 0, 1 and 2, and any other name falls back to
        // 0.
        if (name == "Button3")
        {
            index = 0;
        }
        else if (name == "Button2")
        {
            index = 1;
        }
        else if (name == "Button1")
        {
            index = 2;
        }

        Dictionary d = new Dictionary();
        d["id"] = KindUtil.GetHeroInfo().chuang.guanQia[index].id;
        d["index"] = index;

        // The cast truncates the real time since startup to whole seconds.
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_ATTACK",d);

    }


    void Close()
    {
        GUIManage.Instance.CloseRequestUI(gameObject);
        // After this view closes, QiYuControl refreshes its current pane.
        QiYuControl.Instance.UpdateNowPaneInfo();
     
    }

    void PaiHangBang()
    {
        GUIManage.Instance.RequestFirstUI2("MojiaopaihangUI", new Dictionary());
    }
}
