/// <summary>
/// Tips 的大类（Tips.ShowTips 的参数）
/// </summary>
public enum TipsBigType
{
    ZhuangBie,//装备
    WuGong,//武功
    WuPin,//物品
}
