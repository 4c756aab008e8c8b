/*
 * Holds the numeric module codes used as the first header byte of requests. MUBIAO_M (40), for
 * example, is the first byte written by both Mubiao commands.
 */
namespace game.controller
{
    public class MonDataInfo
    {
        /// <summary>
        /// Members declared static int, unlike the const ones, can be reassigned at run time and
        /// are not constant expressions, so they cannot serve as switch case labels.
        /// </summary>
        public static int GAME_LOGIN_DATASERVER_M = 2;
        public static int RENREN_GAME_LOGIN_DATASERVER_M = 11;
        public static int CREATE_ROLE_SERVER_M = 10;
        public static int CODE_KIT_M = 3;
        public static int GAME_LOGIN_GAMESERVER_M = 8;
        public static int GAME_SCENE_GAMESERVER_M = 7;
        public static int ROLE_INFO_GAMESERVER_M = 6;
        public static int GAME_ROLES_GAMESERVER_M = 13;
        public static int GAME_MONSTER_GAMESERVER_M = 14;
        public static int GAME_ZHENFABAG_GAMESERVER_M = 15;
        public const int ZHENFA = 9;
        /// <summary>
        /// Shares the value 43 with KAIFULIBAO_M, so code that maps a received number back to a
        /// name cannot tell these two apart.
        /// </summary>
        public static int DYNAMIC_CONFIG = 43;
        public const int LUNJIAN_GAMESERVER_M = 12;

        /// <summary>
        /// const values are copied into the code that uses them at compile time, so changing one
        /// needs every dependent assembly rebuilt.
        /// </summary>
        public const int STORE_GAMESERVER_M = 18;
        public const int GOODS_M = 16;
        public const int GAME_EQUIPBAG_GAMESERVER_M = 23;

        public const int DIZI_JINGMAI_M = 24;
        public const int QIYU_M = 25;
        public const int YONGCHUANG_M = 26;
        public const int RAW_MSG_M = 34;
        public const int GUIDE_M = 29;
        public const int QIYU_PROTECT_M = 31;
        public const int CHAT_MODE_M = 28;
        public const int CHONGZHI_SHOP_M = 32;
        public const int WULINPU_MODE_M = 27;

        public const int SERVER_TIREN = 39;
        public const int LVEDUO_M = 35;
        public const int ZHUSHOU_MODE_M = 36;
        public const int ResetAccount = 37;
        public const int BUG_MESSAGE = 38;
        public const int MUBIAO_M = 40;  // 目标
        public const int ZhaoXian_M = 41;  // 招贤榜
        public const int DUIHUANJUAN_M = 42;  // 兑换卷
        public const int KAIFULIBAO_M = 43;  // 开服礼包
        public const int CHONGZHI_M = 44;  // 充值
        public const int DASHE = 45;  // 大社
        public const int BUBAI_M = 46;
        public const int CHOU_JIANG = 47;  // 开服抽奖

        public const int ENYUAN_M = 48;
        public MonDataInfo()
        {
        }

    }
}
