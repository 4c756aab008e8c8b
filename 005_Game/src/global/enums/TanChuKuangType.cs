/// <summary>
/// 弹出框的种类（TanChuKuangControl.Show 的参数）
/// </summary>
public enum TanChuKuangType
{
    TiLiBuZu,//体力不足
    CiShuBuZu,//挑战次数不足
    YuanQiBuZu,//元气不足
    XiTongTiShi,//系统提示
    YongChuangAddAttr,//勇闯加属性
    YongChuangAward,//勇闯奖励
    TiaoZhan,//挑战
    DiZiInfo,//弟子信息
    QianDaoInfo,//签到信息
    VipLevelUp,//VIP升级
    LveDuoInfo,//掠夺信息
    SellEquip,//出售装备
    ChangeName,//改名
    RefreshXiaohuoban,//刷新小伙伴
    PaiHangBang,//排行榜
    GuanQiaTiliBuzu,//关卡体力不足
    BubaiPaihang,//不败神话排行
}
