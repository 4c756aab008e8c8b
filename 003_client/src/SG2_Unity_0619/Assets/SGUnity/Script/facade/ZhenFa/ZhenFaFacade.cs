/*
 * Notification names grouped by region: hall refresh, treasure equip and level-up replies, and
 * partner lineup data, deployment and power refresh. Each value equals its constant's name, and
 * REFURBISH is the one the first entry to the hall relies on.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade
{
    public class ZhenFaFacade
    {
        #region 聚贤厅

        /*初次进入用到*/
        public const string REFURBISH = "REFURBISH";

        #endregion 聚贤厅

        #region 宝物

        public const string ZHENFA_ZHUANGBEI = "ZHENFA_ZHUANGBEI";
        public const string ZHENFA_LVUPRETURN = "ZHENFA_LVUPRETURN";   //强化界面

        #endregion 宝物


        #region 小伙伴布阵
        public const string GET_XIAOHUOBANDATA = "GET_XIAOHUOBANDATA";
        public const string XIAOHUOBAN_SHANGZHEN = "XIAOHUOBAN_SHANGZHEN";
        public const string REFRESH_XIAOHUOBANDATA = "REFRESH_XIAOHUOBANDATA";
        public const string REFRESH_ChuZhanShenJia = "REFRESH_ChuZhanShenJia";
        #endregion 小伙伴布阵

    }
}
