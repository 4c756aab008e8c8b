/// <summary>
/// Values 0 to 4 with second names: Init equals Open (0), and TYPE_TEN and Ten equal
/// TenTimeChouJiang (3).
/// </summary>
public enum QyChouJiangType
{
    Open = 0,//打开界面
    FreeChouJiang = 1,//免费抽奖
    OneTimeChouJiang = 2,//单次抽奖
    TenTimeChouJiang = 3,//十次抽奖
    Brocast = 4,//转盘广播
    Init = Open, Free = FreeChouJiang, One = OneTimeChouJiang, Ten = TenTimeChouJiang, Broadcast = Brocast,//界面用的名字
    TYPE_FREE = FreeChouJiang, TYPE_ONE = OneTimeChouJiang, TYPE_TEN = TenTimeChouJiang,
}
