/// <summary>
/// Values 0 to 3; ChangePane equals Refresh, and the D_84 and D_83 names equal QuGan and GetAward.
/// </summary>
public enum QyProtectType
{
    Open = 0,
    Refresh = 1,
    QuGan = 2,
    GetAward = 3,
    Init = Open, ChangePane = Refresh, D_84_QiYu_Protect_Drive = QuGan, D_83_QiYu_Protect_DriveGoods = GetAward,//界面用的名字
}
