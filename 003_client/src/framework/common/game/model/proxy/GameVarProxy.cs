/*
 * ProxyName maps each data proxy to the short string key it is registered and retrieved under in
 * PureMVC, as MainActionProxy does with HERO_PLAYER_INFO. The keys run from "1" to "21" and must
 * stay distinct, because two names sharing a key would resolve to the same proxy.
 */
using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using game.facade;

namespace game.model.proxy
{
    public class ProxyName
    {
        /// <summary>
        /// Unlike the keys below, these two are not readonly, so assigning to them changes the key
        /// used from then on.
        /// </summary>
        public static string GAMESERVER_PROXY = "1";
        public static string GAMEPERSON_PROXY = "2";

        public static readonly string ROLES_LIST = "3";
        public static readonly string HERO_PLAYER_INFO = "4";
        public static readonly string TXTS_PROXY = "5";
        public static readonly string GAME_STATUS_PROXY = "6";
        public static readonly string SCENE_SHOWER_INFO = "7";
        public static readonly string PLAY_SKILL_PROXY = "8";
        public static readonly string SCENE_HEIGHT_WIDTH = "9";
        public static readonly string CM_GROUP_SKILL = "10";
        public static readonly string GUAJI_POINT = "11";
        public static readonly string GUAJI_INFO_PROXY = "12";
        public static readonly string ACTIVITY_DATA_PROXY = "13";   // 活动数据
        public static readonly string ACHIEVEMENT_DATA_PROXY = "14";   // 成就数据
        public static readonly string UP_STAR_DATA_PROXY = "15";   // 升星数据
        public static readonly string EIGHT_ONE_TASK_PROXY = "16";   // 81任务
        public static readonly string CLEW_MESSAGE_PROXY = "17";   // 红点提示数据
        public static readonly string TEAM_INFO_PROXY = "18";   // 队伍数据
        public static readonly string SMASH_BOX_PROXY = "19";   // 砸金蛋数据
        public static readonly string PROMOTER_PRESENTS_PROXY = "20";   // 推广员礼包
        public static readonly string PASSAGES_INIT__PROXY = "21";   // 霸气逆天
    }
}
