public enum QySignInType
{
    Open = 0,
    Sign = 1,
    SignInfoBrocast = 2,
}
