/// <summary>
/// PAIHANGBANG and RankData both equal 3. Refresh (2) has no alias.
/// </summary>
public enum QyGiftType
{
    Open = 0,//打开界面
    GetAward = 1,//获得奖励
    Refresh = 2, //刷新
    GetPaiHangBang = 3,//请求排行榜面板
    Init = Open, NORMAL = GetAward, PAIHANGBANG = GetPaiHangBang, RankData = GetPaiHangBang,//界面用的名字
}
