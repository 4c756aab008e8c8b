public enum QyProtectType
{
    Open = 0,
    Refresh = 1,
    QuGan = 2,
    GetAward = 3,
}
