/*
 * Notification names for fragment info, the target role list, fragment synthesis and card
 * flipping.
 */
using PureMVC.Patterns;

public class LveDuoFacade
{
    public const string Get_SuiPianInfo = "Get_SuiPianInfo";
    public const string Get_LveDuoRoleslist = "Get_LveDuoRoleslist";
    public const string SuiPian_HeCheng = "SuiPian_HeCheng";
    public const string FanPaiZi = "FanPaiZi";

}
