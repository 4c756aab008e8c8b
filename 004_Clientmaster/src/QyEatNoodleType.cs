/// <summary>
/// Select and D_81_QiYu_EatNooddle_Add both equal Eat (1). Frush equals Brocast (2).
/// </summary>
public enum QyEatNoodleType
{
    Open = 0,//打开界面
    Eat = 1,//排骨广播
    Brocast = 2,//打开滚动消息
    Init = Open, Select = Eat, D_81_QiYu_EatNooddle_Add = Eat, Frush = Brocast,//界面用的名字

}
