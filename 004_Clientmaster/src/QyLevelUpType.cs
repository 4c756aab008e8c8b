public enum QyLevelUpType
{
    Open=0,
    Get=1,
    Brocast=2,
}
