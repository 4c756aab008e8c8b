public enum QyEatNoodleType
{
    Open = 0,//打开界面
    Eat = 1,//排骨广播
    Brocast = 2,//打开滚动消息

}
