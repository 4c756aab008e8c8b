/// <summary>
/// Sub-ids 0 to 12 for the BuBai messages. Most later members are second names sharing a value, so
/// a C# switch can list only one name per value. Enum.ToString on such a value may return any of
/// its names.
/// </summary>
public enum QyBuBaiType
{

    GetBoss = 0, //请求Boss
    Open = 1, //初始化界面请求
    Attack = 2,//攻击boss
    Chongsheng = 3,//立刻重生
    GuWu = 4,//鼓舞士气
    PaiHangBang = 5,//排行榜访问
    Othersfight = 6,//观看其他人战斗过程
    BtnStateChanged = 7,//随时修改按钮状态 
    BossScene = 8,//boss场景
    FrushPaiHang = 9,//排行榜刷新
    End = 10,//退出当前活动
    GetPaihang = 11,//获取当前排行数据
    // 界面用的名字：同一请求或推送的别名
    Init = Open, OPEN = Open,
    GetData = GetBoss,
    ZHANDOU = Attack,
    LIJICHONGSHENG = Chongsheng, HandleResurgence = Chongsheng,
    GUWU = GuWu, HandleEncourage = GuWu,
    PAIHANG = PaiHangBang, RankData = PaiHangBang,
    BroadLianShaInfo = Othersfight,
    BroadRefreshInfo = BtnStateChanged,
    ENTER = BossScene, EnterScene = BossScene,
    BroadRankInfo = FrushPaiHang,
    CLOSE = End, ResultData = End,
    SHENHUAIDUI = GetPaihang, BroadEnAndReInfo = GetPaihang,
    CG_BUBAIRESULT_CLOSE = 12,//关闭不败神话结果界面
}
