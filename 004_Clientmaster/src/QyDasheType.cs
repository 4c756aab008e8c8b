public enum QyDasheType
{
    Open = 0,
    Refresh = 1,
    JoinTheBattle = 2,//加入战争

}
