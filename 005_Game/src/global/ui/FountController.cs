/// <summary>
/// 文字：界面上的提示取自语言表（LanguageConfigData），下面每个字段是语言表里的 id。
/// </summary>
public class FountController
{
    /// <summary>
    /// A single shared instance; callers pass one of its fields to getInfo.
    /// </summary>
    public static FountController instance = new FountController();

    /// <summary>
    /// Each field's value is the same as its name and is used as a key into the language table.
    /// </summary>
    public string BingQi = "BingQi";
    public string BuDongNiDeYiSi = "BuDongNiDeYiSi";
    public string canpian = "canpian";
    public string ChuShou = "ChuShou";
    public string DanYaoShuLiang0 = "DanYaoShuLiang0";
    public string DaoJuShuLiangBuZong = "DaoJuShuLiangBuZong";
    public string DaZhan = "DaZhan";
    public string DengJiKaiFang = "DengJiKaiFang";
    public string DiZiDengJiMax = "DiZiDengJiMax";
    public string FuShi = "FuShi";
    public string GengHuan = "GengHuan";
    /// <summary>
    /// Like the other fields here, this is a plain public string, so assigning to it changes the
    /// key every later caller looks up.
    /// </summary>
    public string GongNengWeiKaiFang = "GongNengWeiKaiFang";
    public string guabudizhong = "guabudizhong";
    public string GuanBin = "GuanBin";
    public string hechengshibai = "hechengshibai";
    public string HunPoShuLiangBuZong = "HunPoShuLiangBuZong";
    /// <summary>
    /// A short id, matched exactly as written against the language table.
    /// </summary>
    public string Ji = "Ji";
    public string jianshaopinhecishu = "jianshaopinhecishu";
    public string JiKaiQi = "JiKaiQi";
    public string JinBi = "JinBi";
    public string JingYan = "JingYan";
    public string JinRiYongChuanZiShuDao = "JinRiYongChuanZiShuDao";
    public string LingQu = "LingQu";
    public string LoginFailStr = "LoginFailStr";
    public string lveduoshibai = "lveduoshibai";
    public string MaxChuZhanDiZi = "MaxChuZhanDiZi";
    public string MaxShuLu60Char = "MaxShuLu60Char";
    public string MeiChengYuDiZi = "MeiChengYuDiZi";
    public string MeiDiZi = "MeiDiZi";
    public string MeiDiZiHunPo = "MeiDiZiHunPo";
    public string MeiFangLuDiZiHuoHunPo = "MeiFangLuDiZiHuoHunPo";
    public string MeiXunZeDanYao = "MeiXunZeDanYao";
    public string MeiXunZeSaiGongDiZi = "MeiXunZeSaiGongDiZi";
    public string MeiZhanFa = "MeiZhanFa";
    public string ShangZhenRenShu = "ShangZhenRenShu";
    public string ShengJi = "ShengJi";
    public string ShengWang = "ShengWang";
    public string ShiPing = "ShiPing";
    public string ShiYong = "ShiYong";
    public string TianJiaoBuZong = "TianJiaoBuZong";
    public string TouShi = "TouShi";
    public string TuPoSucced = "TuPoSucced";
    /// <summary>
    /// Lookups use the string value, not the field name, so renaming a field alone keeps the same
    /// key.
    /// </summary>
    public string Wu = "Wu";
    public string wuequipsuipian = "wuequipsuipian";
    public string wukelveduosuipian = "wukelveduosuipian";
    public string wurenhecanpian = "wurenhecanpian";
    public string wuskillsuipian = "wuskillsuipian";
    public string wuzhenfasuipian = "wuzhenfasuipian";
    public string XieXia = "XieXia";
    public string XieZi = "XieZi";
    public string yiyougaicanpian = "yiyougaicanpian";
    public string YuanBao = "YuanBao";
    public string yuanqibuzu = "yuanqibuzu";
    /// <summary>
    /// The lower-case ids in this list stay as written; the key must match the language table's id
    /// exactly.
    /// </summary>
    public string zhi = "zhi";
    public string ZhuangBeiYu = "ZhuangBeiYu";
    /// <summary>
    /// Last key in the list; any new id added here also needs a matching entry in the language
    /// table to show translated text.
    /// </summary>
    public string ZhuCeFailXinXi = "ZhuCeFailXinXi";

    /// <summary>
    /// 取语言表里 id 为 key 的文字；表里没有时返回 key 本身。
    /// </summary>
    public string getInfo(string key)
    {
        // Checks first so a missing id never reaches the indexer; both calls go through getSelf.
        if (LanguageConfigData.getSelf().dataDic.ContainsKey(key))
        {
            return LanguageConfigData.getSelf().dataDic[key].cont;
        }
        // The fallback shows the raw id on screen; for example, a missing JinBi entry displays
        // JinBi.
        return key;
    }
}
