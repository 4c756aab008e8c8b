/// <summary>
/// Kinds 0 to 5; SYSTEM equals 0, while RECEIVE_MESSAGE_AWARD and UPDATAOVERSUCCESS both equal 3.
/// </summary>
public enum EnYuanType
{
    GetSystemInfo = 0,
    GetPerson = 1,
    GetZhanBao = 2,
    GetAward = 3,
    AddPerson = 4,
    DeletePerson = 5,
    SYSTEM = GetSystemInfo, RECEIVE_MESSAGE_AWARD = GetAward, UPDATAOVERSUCCESS = GetAward,//界面用的名字
}
