public enum EnYuanType
{
    GetSystemInfo = 0,
    GetPerson = 1,
    GetZhanBao = 2,
    GetAward = 3,
    AddPerson = 4,
    DeletePerson = 5,
}
