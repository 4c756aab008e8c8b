/// <summary>
/// Values 0 to 2; GetAward and HandleAward both equal Get, which is 1.
/// </summary>
public enum QyLevelUpType
{
    Open=0,
    Get=1,
    Brocast=2,
    Init = Open, GetAward = Get, HandleAward = Get,//界面用的名字
}
