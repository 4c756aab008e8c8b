/*
 * Notification name strings for the LunJian screens; each value equals its constant's name, so
 * sender and observer must use the same constant.
 */
using PureMVC.Patterns;

public class LunJianFacade
{
    public const string UPDATE_PLAYER = "UPDATE_PLAYER";
    public const string SET_PAIMING_DATA = "SET_PAIMING_DATA";
    public const string VIEW_DIZI_INFO = "VIEW_DIZI_INFO";
    public const string AWARD_BACK = "AWARD_BACK";
    public const string REFRESH_HONOR = "REFRESH_HONOR";
    public const string REFRESH_LUNJIAN_COUNT = "REFRESH_LUNJIAN_COUNT";
    public const string REFRESH_LUNJIAN_ZHENGBA = "REFRESH_LUNJIAN_ZHENGBA";
}
