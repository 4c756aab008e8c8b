/// <summary>
/// 礼包的刷新时间类型（SC_LBGoodsVO.buy_Type）
/// </summary>
public enum LBTimeEnum
{
    Week_MAX = 1,//带限购数量（等级限制）
    Forever_MAX = 2,//带限购数量（VIP等级限制）
    Time_MAX = 3,//带倒计时
}
