/// <summary>
/// 奖励种类（成就奖励的类型；6 经验、7 声望 由调用处直接写数字）
/// </summary>
public enum ItemTypeEnum
{
    yinbi = 1,//银币
    yuanbao = 2,//元宝
}
