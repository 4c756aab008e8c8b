/// <summary>
/// Values 0 to 2; the D_65 and D_66 names equal Refresh and JoinTheBattle.
/// </summary>
public enum QyDasheType
{
    Open = 0,
    Refresh = 1,
    JoinTheBattle = 2,//加入战争
    Init = Open, Fresh = Refresh, D_65_QiYu_DaShe_Resfresh = Refresh, D_66_QiYu_DaShe_AddfuBen = JoinTheBattle,//界面用的名字

}
