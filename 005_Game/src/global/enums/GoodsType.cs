/// <summary>
/// 选择使用物品界面（SelectUseGoodsUI）的物品种类
/// </summary>
public enum GoodsType
{
    XIU_LIAN_GOODS_TYPE,//修炼用的物品
}
