/*
 * Holds one skill record as public fields, with no constructor or methods. Every field keeps its
 * type default until something assigns it. The only exception is shangHaiXiShu, which starts as an
 * empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;



public class JiNengData
{
    public int id;
    public string name;
    public string tuBiao;
    public string miaoShu;
    public int pingZhi;
    public int dengJi;
    public string shenJia;
    public int leiXing1;
    public int leiXing2;
    public int waiGong;
    public int neiGong;
    public int shenFa;
    public string shangHaiXiShuStr;
    public string shuXingJiaCheng;
    public int chuFaGaiLv;
    public int tianFuGaiLv;
    public int shuFaShangXian;
    public string yuanFengName;
    public string yuanFenDiZi;
    public string yuanFenJiaChen;
    public float yuanFenChuFa;
    public float shuXingChaXiShu;
    public int neiZhiCd;
    /// <summary>
    /// Starts as an empty list, so reading Count or iterating before any assignment gives zero
    /// items rather than a NullReferenceException.
    /// </summary>
    public List<string> shangHaiXiShu = new List<string>();

    public int chuShouDongZuoLeiXing;
    public string chuShouDongZuoId;
    public string shouJiDongZuoId;
    public int faQiTeXiaoLeiXing;
    public string qiShouDongZuo;

    public int kinds;
    public float jiNengShengJiJingYan;
    public float jiNengShengJiJingYanGrow;
    public float jiNengXieDaiJingYan;
    public float jiNengXieDaiJingYanGrow;
    public string icon;

    public int zhenQiZhanYong;
    public int canPianShuLiang;

    public bool isQishouActionHide;//是否隐藏起手动作
    public bool isFeixingActionHide;//是否隐藏飞行动作
    public bool isHitActionHide;//是否隐藏受击动作

    public int TeXiaoID;

}
