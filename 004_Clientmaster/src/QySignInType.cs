/// <summary>
/// Values 0 to 2; HandleAward equals Sign, and Brocast equals SignInfoBrocast.
/// </summary>
public enum QySignInType
{
    Open = 0,
    Sign = 1,
    SignInfoBrocast = 2,
    Init = Open, HandleAward = Sign, Brocast = SignInfoBrocast,//界面用的名字
}
