/// <summary>
/// Numeric battle kinds 0 to 7; YongChuang shares value 3 with YONG_CHUANG.
/// </summary>
public enum BattleType
{
    COMMON = 0,
    LUN_JIAN_TIAO_ZHAN = 1,
    LUN_JIAN_ZHAN_BAO = 2,
    YONG_CHUANG = 3,
    YongChuang = YONG_CHUANG,//界面用的名字
    Lve_Duo = 4,
    protect = 5,
    BuBai = 6,
    dashe = 7,
}
