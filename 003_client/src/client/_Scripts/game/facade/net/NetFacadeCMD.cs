/*
 * Declares a flat table of string keys, one field per command, that other code can use to name and
 * compare commands; the class has no methods and no logic. The fields from SERVERLIST through
 * ENYUAN are const. Every field from INIT_NET_C onward is a public static string that is neither
 * const nor readonly. A value is either a numeric string such as "4" or "389", or a word that
 * usually echoes the field name. Comparisons see only the value, so the string text decides which
 * command a key stands for, not the field name or the section comment above it.
 */
namespace game.facade.net
{
    /// <summary>
    /// The class is not marked static, so it can be instantiated, but every member is a const or a
    /// static field and an instance holds no data. Callers reach the keys through the type name, as
    /// in NetFacadeCMD.HEARTBEAT.
    /// </summary>
    public class NetFacadeCMD
    {
        /// <summary>
        /// A const is implicitly static, and its value is copied into each place that uses it when
        /// that code is compiled. Changing the text here therefore only reaches code compiled after
        /// the change. Const strings may also serve as case labels in a switch statement.
        /// </summary>
        public const string SERVERLIST = "SERVERLIST";
        /// <summary>
        /// C# string equality is ordinal and case-sensitive, so a received "heartbeat" in lower
        /// case would not equal this key.
        /// </summary>
        public const string HEARTBEAT = "HEARTBEAT";
        public const string ROLEBAG_C = "ROLEBAG_C";
        public const string EQUIP_INIT = "EQUIP_INIT";
        public const string WUXUE_INIT = "WUXUE_INIT";
        public const string WUXUE_LEVEL = "WUXUE_LEVEL";
        /// <summary>
        /// ZHUANGBEI_WUXUE and the WUXUE_ keys around it share words but are separate values. A
        /// shared prefix is only a naming habit; the type itself links nothing.
        /// </summary>
        public const string ZHUANGBEI_WUXUE = "ZHUANGBEI_WUXUE";
        public const string WUXUE_UNLOAD = "WUXUE_UNLOAD";
        /// <summary>
        /// The ZHUANGBEI_ keys that follow are all different words. A new key must use text no
        /// other field here already holds, because a repeated value makes two names compare equal.
        /// </summary>
        public const string ZHUANGBEI_LEVEL = "ZHUANGBEI_LEVEL";
        public const string ZHUANGBEI_CHUONGZHU = "ZHUANGBEI_CHUONGZHU";
        public const string ZHUANGBEI_FORGE = "ZHUANGBEI_FORGE";
        public const string ZHUANGBEI_EQUIP = "ZHUANGBEI_EQUIP";
        public const string ZHUANGBEI_SELL = "ZHUANGBEI_SELL";
        public const string ZHUANGBEI_UNLOAD = "ZHUANGBEI_UNLOAD";
        public const string VIP_BUY_BOX = "VIP_BUY_BOX";
        /// <summary>
        /// ZHENFA is a prefix of ZHENFA_ZHUANGBEI and ZHENFA_LEVELUP, so a StartsWith("ZHENFA")
        /// test would match all three. Only exact equality keeps them apart.
        /// </summary>
        public const string ZHENFA = "ZHENFA";
        public const string ZHENFA_ZHUANGBEI = "ZHENFA_ZHUANGBEI";
        public const string ZHENFA_LEVELUP = "ZHENFA_LEVELUP";
        public const string GET_XIAOHUOBANDATA = "GET_XIAOHUOBANDATA";
        public const string XIAOHUOBAN_SHANGZHEN = "XIAOHUOBAN_SHANGZHEN";
        public const string REFRESH_XIAOHUOBAN = "REFRESH_XIAOHUOBAN";
        /// <summary>
        /// These keys end in _C even though they are const. The same suffix appears on static
        /// fields further down, so it says nothing about whether a member is const or static.
        /// </summary>
        public const string GET_LUNJIAN_INFO_C = "GET_LUNJIAN_INFO_C";
        public const string GET_PAIMING_C = "GET_PAIMING_C";
        public const string UPDATE_PLAYER_C = "UPDATE_PLAYER_C";
        public const string TIAOZHAN_C = "TIAOZHAN_C";
        public const string ZHANBAO_C = "ZHANBAO_C";
        public const string GET_AWARD_C = "GET_AWARD_C";
        public const string VIEW_XIANGQING_C = "VIEW_XIANGQING_C";
        public const string GET_ZHENGBA_LIST_C = "GET_ZHENGBA_LIST_C";
        public const string GET_ZHENGBA_AWARD_C = "GET_ZHENGBA_AWARD_C";
        /// <summary>
        /// The five LVEDUO_ keys share a prefix but no value. As with ZHENFA, a prefix test on
        /// "LVEDUO" would match every one of them.
        /// </summary>
        public const string LVEDUO_GET_SUIPIAN = "LVEDUO_GET_SUIPIAN";
        public const string LVEDUO_GET_ROLESLIST = "LVEDUO_GET_ROLESLIST";
        public const string LVEDUO_GET_ZHANBAO = "LVEDUO_GET_ZHANBAO";
        public const string LVEDUO_HECHENG = "LVEDUO_HECHENG";
        public const string LVEDUO_FANPAIZI = "LVEDUO_FANPAIZI";
        public const string OPENSCHOOLINFOPANEL = "OPENSCHOOLINFOPANEL";
        public const string USE_GOODS_C = "USE_GOODS_C";
        public const string BUY_GOODS_AND_USE_C = "BUY_GOODS_AND_USE_C"; //直接购买物品并使用
        /// <summary>
        /// CHANGE_NAME has no section comment of its own. Where a field sits in the class changes
        /// nothing, because each field is independent of the others.
        /// </summary>
        public const string CHANGE_NAME = "CHANGE_NAME";

        //使用炼金符
        public const string BUY_ATTCOUNT_C = "BUY_ATTCOUNT_C";
        //经脉系统
        public const string JINGMAI_CHONGZHI = "JINGMAI_CHONGZHI";
        public const string JINGMAI_SHENGJI = "JINGMAI_SHENGJI";
        //勇闯天关
        public const string YONGCHUANG_PANEL = "YONGCHUANG_PANEL";                                            //打开勇闯天关界面
        public const string YONGCHUANG_ATTACK = "YONGCHUANG_ATTACK";                                          //攻击怪物
        public const string YONGCHUANG_SELECTATTR = "YONGCHUANG_SELECTATTR";                                  //选择属性
        public const string YONGCHUANG_PAIHANG = "YONGCHUANG_PAIHANG";                                        //打开排行榜
        /// <summary>
        /// YONGCHUANG_PAIHANG is a prefix of this value, and both carry the same trailing comment.
        /// Only an exact comparison tells the two keys apart.
        /// </summary>
        public const string YONGCHUANG_PAIHANG_GETHERO = "YONGCHUANG_PAIHANG_GETHERO";                        //打开排行榜
        //引导
        public const string GUIDE_SET = "GUIDE_SET";
        //奇遇系统
        public const string QIYU_OPEN = "QIYU_OPEN";                                                          //打开奇遇界面
        public const string QIYU_EATNOODLE = "QIYU_EATNOODLE";                                                //吃面
        public const string QIYU_LEVELUP = "QIYU_LEVELUP";                                                   //面店升级
        /// <summary>
        /// The DIZI_ keys sit among QIYU_ entries under one section comment. That comment groups
        /// nothing for the compiler, and their values carry no QIYU_ prefix.
        /// </summary>
        public const string DIZI_CHUANGONG = "DIZI_CHUANGONG";
        public const string DIZI_TUPO = "DIZI_TUPO";
        public const string DIZI_HUNPOZHAOMU = "DIZI_HUNPOZHAOMU";                                      //徒弟括瑰招募
        //签到
        public const string QIYU_SIGNIN = "QIYU_SIGNIN";                                                     //奇遇签到
        public const string QIYU_PROTECT = "QIYU_PROTECT";                                                   //奇遇物品保护锁
        public const string QIYU_GIFT = "QIYU_GIFT";                                                        //领取奇遇小礼品
        //不败战神
        public const string QIYU_BUBAI = "QIYU_BUBAI";                                                      //不败战神
        //云游大神
        public const string QIYU_DASHE = "QIU_DASHE";                                                       //大神奇遇
        //抽将
        public const string QIYU_CHOUJIANG = "QIYU_CHOUJIANG";                                              //抽将

        //聊天相关
        public const string CHAT_INIT = "CHAT_INIT";                                                        //需要频道列表
        /// <summary>
        /// These word-valued chat keys are separate from the numeric chat keys declared as static
        /// fields further down, such as WORLD_CHAT_C with "115". None of the const chat values
        /// repeats one of those numbers.
        /// </summary>
        public const string CHAT_SENDLIAOTIAN = "CHAT_SENDLIAOTIAN";                                        //聊天发送
        public const string CHAT_WULINPU = "CHAT_WULINPU";                                                  //侠客宝箱领取 
        /// <summary>
        /// The value is "CHAT_ZHUSHOU", which lacks the _lINGQU ending of the field name. Any code
        /// matching on the text must use that shorter string.
        /// </summary>
        public const string CHAT_ZHUSHOU_lINGQU = "CHAT_ZHUSHOU";                                            //侠客助手领取
        public const string BUG_MESSAGE = "BUG_MESSAGE";                                                   //修bug
        public const string CDKEY = "CDKEY";                                                               //输入cdkey
        public const string RESET_ACCOUNT = "RESET_ACCOUNT";                                               //设置密码                                              

        //修炼相关
        public const string XiuLian_Biao = "XiuLian_Biao";
        /// <summary>
        /// These four keys keep mixed case in their values, for example "XiuLian_Biao". Because
        /// comparison is case-sensitive, an upper-case "XIULIAN_BIAO" would not match.
        /// </summary>
        public const string XiuLian_DaoJu = "XiuLian_DaoJu";
        public const string DiZi_XiuLian = "DiZi_XiuLian";
        public const string XiuLian_ShuaXin = "XiuLian_ShuaXin";

        //目标 领奖
        public const string GET_MUBIAODATA = "GET_MUBIAODATA";
        /// <summary>
        /// GET_MUBIAODATA and GET_MUBIAOAWARD, like the KAIFULIBAO pair below, are two independent
        /// values. The class itself imposes no order in which they must be used.
        /// </summary>
        public const string GET_MUBIAOAWARD = "GET_MUBIAOAWARD";
        //开服礼包
        public const string GET_KAIFULIBAODATA = "GET_KAIFULIBAODATA";
        public const string GET_KAIFULIBAOAWARD = "GET_KAIFULIBAOAWARD";
        //观看招仙
        public const string ZhaoXian = "ZhaoXian";
        //套装兑换
        public const string TaoZhuangDuiHuan = "TaoZhuangDuiHuan";
        //点击月卡
        public const string YUEKA = "YUEKA";
        //点击恩原
        public const string ENYUAN = "ENYUAN";
        
        /// <summary>
        /// From here on the fields are public static strings without readonly. They are read at run
        /// time, and any code can assign a new value, which every later comparison in the process
        /// then sees. A plain static field cannot be a case label in a switch, which requires a
        /// constant, so such keys need if/else tests or a lookup table.
        /// </summary>
        public static string INIT_NET_C = "0";
        /// <summary>
        /// The values run "0" to "3" in declaration order, but that order breaks almost at once:
        /// LOGIN_GAME_C is "389" right beside LOGIN_C "4". The next free number cannot be read off
        /// a neighbouring field.
        /// </summary>
        public static string CONNNECT_C = "1";
        public static string CLOSE_C = "2";
        public static string SEND_DEBUG_C = "3";
        /// <summary>
        /// Word values such as "senddcdebugcommand" and "newconnect" sit among numeric ones. Both
        /// forms are ordinary strings compared the same way, and no section here requires a single
        /// form.
        /// </summary>
        public static string SEND_DEBUG_DC_C = "senddcdebugcommand";
        public static string NEW_CONNNECT_C = "newconnect";
        public static string SERVER_HAND = "serverHand";
        /// <summary>
        /// The value begins with a space, so code must compare against "
        /// CONNECT_TO_GAMESERVER_AGAIN" including that space. Trimmed text would not match.
        /// </summary>
        public static string CONNECT_TO_GAMESERVER_AGAIN = " CONNECT_TO_GAMESERVER_AGAIN";
        public static string LOGIN_C = "4";
        public static string LOGIN_HTTPCHECK = "LOGIN_HTTPCHECK";
        /// <summary>
        /// The name pairs with LOGIN_C, but the value is "389". JIARUGAME_GAME_C below takes the
        /// next number, "390", while JIARUGAME_C holds "9".
        /// </summary>
        public static string LOGIN_GAME_C = "389";
        public static string ZHUCE_C = "5";
        public static string REGIST_USER_C = "REGIST_USER";
        public static string CREATE_C = "6";
        public static string CREATE_ROLE_C = "7";
        public static string HERO_INFO_C = "8";
        public static string JIARUGAME_C = "9";
        public static string JIARUGAME_GAME_C = "390";
        /// <summary>
        /// JION_GAME_C, JIARUGAME_C and JINRUGAME_C look alike but hold "14", "9" and "10". Choose
        /// by the exact field, not by guessing from the name.
        /// </summary>
        public static string JION_GAME_C = "14";
        public static string JINRUGAME_C = "10";
        public static string EXITGAME_C = "11";

        public static string GET_GAMEINFO_C = "25";
        /// <summary>
        /// CLOSE_GAME_C shares a word with CLOSE_C, but the values "closegame" and "2" compare
        /// unequal, so these are two separate keys.
        /// </summary>
        public static string CLOSE_GAME_C = "closegame";
        public static string LOGIN_SOURCE_SUCC = "loginsourcesucc";
        /// <summary>
        /// GET_SCENE_INFO_C and JION_SCENE take the adjacent numbers "368" and "369". MOVE_QUICK_C,
        /// declared elsewhere, holds "365".
        /// </summary>
        public static string GET_SCENE_INFO_C = "368";
        public static string JION_SCENE = "369";
        public static string CAMP_CHANGE = "campchange";
        public static string LINE_CHANGE = "linechange";

        /// <summary>
        /// The movement keys use "17", "18" and "21". "19" and "20" belong to HERO_MODEL_CHANGE_C
        /// and HERO_ATTACK_POINT_C further on, so nearby numbers need not share a section.
        /// </summary>
        public static string HEROMOBILE_C = "17";
        public static string HEROSTEERING_C = "18";
        public static string HEROSTOP_C = "21";

        public static string HERO_MODEL_CHANGE_C = "19";
        public static string SEE_PLAYER_EQUIP_C = "SEEEQUIP";
        public static string SEE_PLAYER_PET_C = "SEEPET";
        public static string SEE_PLAYER_FLYPET_C = "SEEFLYPET";
        /// <summary>
        /// "15" and "16" here, and "12" for HERO_SELF_ADD_BUFF_C below, fill numbers around the
        /// movement keys. Values are assigned without regard to where a field sits in the class.
        /// </summary>
        public static string HEROATTACKID_C = "15";
        public static string HEROATTACK_C = "16";

        public static string HERO_SELF_ADD_BUFF_C = "12";
        public static string HERO_ATTACK_POINT_C = "20";
        public static string HERO_STUDE_SKILL_C = "22";
        public static string MOSTERINFO_C = "23";
        public static string MOSTERXY_C = "24";
        //任务
        public static string RENWU_C = "26";
        //科举任务
        public static string KEJIE_TASK_C = "426";
        /// <summary>
        /// The keys in this section range from "26" to "491" with no contiguous run beyond a few
        /// entries. Scanning one section is not enough to tell whether a number is already taken.
        /// </summary>
        public static string RENWU_AWARD_C = "27";
        public static string RENWU_GIVE_UP_C = "245";
        public static string EIGHT_ONE_TASK_OPEN_C = "307";
        public static string ACCEPT_EIGHT_ONE_TASK_C = "308";
        public static string COMMPLATE_TASK_C = "463";
        public static string OPEN_COPY_MONSTER_C = "352";
        //皇榜任务接受
        public static string HUANGBANG_TASK_PUTOUT_C = "393";
        public static string HUANGBANG_TAKS_ACCEPT_C = "394";
        public static string HUANGBANG_TASK_LINGQU_JIANGLI_C = "395";
        public static string HUANGBANG_TASK_REFURBISH_C = "396";
        //获取可提交的任务
        public static string HUOQU_ABOUT_MSG_C = "431";
        //龙溪提示
        public static string NEW_TASK_DATE_C = "472";
        //积分任务
        public static string DYNAMIC_TASK_DATE_C = "491";
        //同场景传送
        public static string TASK_CHUANSONG_C = "TASK_CHUANSONG_C";  
        //进入副本
        public static string INTO_FUBEN_C = "INTO_FUBEN_C";
        //直接传送
        public static string FLY_PET_CONVENT_C = "FLY_PET_CONVENT_C";                       //点击飞行坐骑传送
        public static string EQUIP_CONVENT_CMD_C = "EQUIP_CONVENT_CMD_C";                   //装备传送
        /// <summary>
        /// The lower-case word value "tasklingquequip" must be matched exactly in that case.
        /// </summary>
        public static string TASK_LINGQU_EQUIP_C = "tasklingquequip";

        //使用物品
        public static string DRAG_GOODS_C = "30";
        public static string DEFFERENT_GOODS_DIEJIA = "DEFFERENT_GOODS_DIEJIA";
        /// <summary>
        /// These four keys take the consecutive values "361" to "364", while DRAG_GOODS_C just
        /// above is "30". The run is contiguous only across these four fields.
        /// </summary>
        public static string DRESS_EQUIP_C = "361";
        public static string TAKEOFF_EQUIP_C = "362";
        public static string LOSE_GOODS_C = "363";
        public static string TAKEOFF_EQUIPMENT_C = "364";
        public static string CHAIFEN_GOODS_C = "468";
        public static string OPEN_ITEM_C = "OPEN_ITEM_C";
        public static string OPEN_STORE_ITEM_C = "OPEN_STORE_ITEM_C";
        public static string USE_PET_STONE_C = "USE_PET_STONE_C";
        //宠物技能学习
        public static string PET_GET_SKILL_C = "PET_GET_SKILL_C";
        public static string PET_BUY_SKILL_C = "PET_BUY_SKILL_C";
        public static string PET_ADD_SKILL_C = "PET_ADD_SKILL_C";
        public static string PET_REM_SKILL_C = "PET_REM_SKILL_C";
        //酒的购买
        public static string JIU_GOUHUO_C = "JIU_GOUHUO_C";
        /// <summary>
        /// TRADE_GOODS_C is "29", one below DRAG_GOODS_C "30", even though the two are declared far
        /// apart.
        /// </summary>
        public static string TRADE_GOODS_C = "29";
        //使用快捷栏
        public static string DRAG_TO_QUICKBAR_C = "31";
        public static string USE_TO_QUICKBAR_C = "32";
        /// <summary>
        /// This key uses the word "losequick" while its neighbours use "31", "32" and "365".
        /// </summary>
        public static string LOSE_QUICK_C = "losequick";

        public static string MOVE_QUICK_C = "365";
        //组队命令
        public static string CREATE_TEAM_C = "39";
        /// <summary>
        /// Team keys run from "39" to "47" in step, then continue with "66", "332" and "391". A new
        /// team key cannot simply take "48", because CREATE_GUILD_C already holds it.
        /// </summary>
        public static string CLICK_TEAM_C = "40";
        public static string INVITE_TEAM_C = "41";
        public static string APPLY_TEAM_C = "42";
        public static string lEAVE_TEAM_C = "43";
        public static string DISSOLUTION_TEAM_C = "44";
        public static string CHANGE_HEADER_TEAM_C = "45";
        public static string AGREE_APPLY_TEAM_C = "46";
        public static string AGREE_INVITE_TEAM_C = "47";
        public static string INVITE_LEAVE_TEAM_C = "66";
        public static string NEARBY_TEAM_C = "332";
        public static string SETRULE_TEAM_C = "391";
        //交易命令
        public static string APPLY_EXCHANGE_C = "56";
        /// <summary>
        /// Trade keys run from "56" to "65", except RELOCK_EXCHANGE_C, which holds "239". The lock
        /// and relock keys are therefore not adjacent numbers.
        /// </summary>
        public static string RESPONSION_EXCHANGE_C = "57";
        public static string ADDGOODS_EXCHANGE_C = "58";
        public static string MOVEGOODS_EXCHANGE_C = "59";
        public static string ADDPETS_EXCHANGE_C = "60";
        public static string MOVEPETS_EXCHANGE_C = "61";
        public static string MONEY_EXCHANGE_C = "62";
        public static string LOCK_EXCHANGE_C = "63";
        public static string RELOCK_EXCHANGE_C = "239";
        public static string CANCEL_EXCHANGE_C = "64";
        public static string AFFIRM_EXCHANGE_C = "65";
        //宠物命令
        public static string PET_MSGALL_C = "33";
        /// <summary>
        /// This key holds "33", the same value as PET_MSGALL_C above it. An equality test or lookup
        /// by value cannot tell which of the two names was used.
        /// </summary>
        public static string PET_TAKE_C = "33";
        public static string PET_FREE_C = "34";
        public static string PET_STATION_C = "35";
        public static string PET_ATUO_CHOISE_GOOD_SAWY_C = "36";
        public static string PET_STUDY_SKILL_QUEREN_C = "37";
        public static string PET_LING_QU_PET_C = "38";
        public static string PET_STUDY_SKILL_GET_MONEY_C = "70";
        public static string PET_FEED_C = "71";
        public static string PET_DOMESTICATE_C = "72";
        public static string PET_RENAME_C = "73";
        public static string PET_ADDPROPETITY_C = "74";
        public static string PET_ADDPOINT_OK_C = "237";
        /// <summary>
        /// The two-person pet keys are spread over "87", "246", "247", "76" and "249". They share a
        /// prefix, but their numbers follow no order.
        /// </summary>
        public static string PET_START_INCREASE_TOW_PERSON_C = "87";
        public static string PET_INCREASE_TOW_PERSON_CHOISE_C = "246";
        public static string PET_INCREASE_TOW_PERSON_LOCK_C = "247";
        public static string PET_INCREASE_TOW_PERSON_OK_C = "76";
        public static string PET_INCREASE_TOW_PERSON_EXIT_C = "249";
        public static string PET_CLONE_INCREASE_CHOISE_C = "75";
        public static string PET_CLONE_INCREASE_OK_C = "77";
        public static string PET_PULL_DOWN_TITLE_C = "78";
        public static string PET_QUERY_YOUNG_C = "79";
        public static string PET_LIFE_LINE_C = "92";
        public static string PET_GIVEBACK_C = "83";
        public static string PET_GIVEBACK_START_C = "241";
        public static string PET_GIVEBACK_CHOISE_PET_C = "242";
        public static string PET_UPGRADESAWY_H_C = "84";
        public static string PET_UPGRADESAWY_W_C = "85";
        public static string PET_PULLDOWN_SINGLE_C = "80";
        public static string PET_LOCK_C = "81";
        public static string PET_SAWY_UP_GET_MONEY_C = "86";
        public static string PET_TWO_INCREASE_ARRAY_C = "88";
        public static string PET_COMPOSE_C = "384";
        public static string PET_COMPOSE_INIT_C = "385";
        public static string PET_COMPOSE_IS_PRE_C = "443";
        public static string PET_HUOHOU_C = "477";
        public static string PET_OUT_ZHUANGBEI_C = "494";
        public static string PET_CHUAN_ZHUANGBEI_C = "495";

        /// <summary>
        /// This key ends in _T rather than _C. Its value simply repeats the field name.
        /// </summary>
        public static string BUY_PET_T = "BUY_PET_T";
        //飞行坐骑命令S
        public static string FLYPET_GOT_ON_C = "243";
        public static string FLYPET_PUT_DOWN_C = "244";
        public static string FLYPET_FREE_OUT_C = "327";
        public static string FLYPET_RENAME_C = "330";
        public static string FLYPET_UP_START_RATE_C = "373";
        public static string FLYPET_UP_STAR_C = "304";
        public static string FLYPET_EVOLVE_C = "89";
        public static string GET_FLY_LIST_C = "90";
        public static string GET_FLY_LIST_UPSTART_C = "91";
        public static string GET_FLY_NEED_MONEY_C = "383";
        public static string CHANGE_SHIHE_SKILL_C = "445";
        /// <summary>
        /// The fly-pet skill keys "446" to "451" mirror the pet skill keys from
        /// GET_PET_ASKILL_LIST_C onward in their names. Their values differ ("398", "423", "412",
        /// "399", "404", "405"), so each kind of pet has its own set of keys.
        /// </summary>
        public static string GET_FLY_PET_ASKILL_LIST_C = "446";
        public static string GET_FLY_PET_UPSKILL_LIST_C = "447";
        public static string GET_FLY_PET_SKILL_NEED_LIST_C = "448";
        public static string LEARN_FLY_PET_SKILL_C = "449";
        public static string UP_GRADE_FLY_PET_SKILL_C = "450";
        public static string REPLACE_FLY_PET_SKILL_C = "451";
        public static string TIAOZHENG_EXP_C = "458";
        public static string FLY_PET_HUOHOU_C = "478";
        public static string FLY_PET_APPEND_OR_RELIEVE = "FLY_PET_APPEND_OR_RELIEVE";
        

        //活动命令
        public static string OPEN_ACTIVITY_C = "250";
        public static string LINGQU_JIANGLI_ACTIVITY_C = "397";
        public static string SYS_ACTIVITY_C = "sysactivity";
        /// <summary>
        /// LINGQU_JIANGLI_KAHAO_C is "470", far from OPEN_ACTIVITY_C "250" in the same section.
        /// Numbers here reflect no grouping.
        /// </summary>
        public static string LINGQU_JIANGLI_KAHAO_C = "470";
        public static string OPEN_HUOYUEDU_PANEL_C = "OPEN_HUOYUEDU_PANEL_C";
        public static string HUOYUEDU_LINGQU_AWARD_C = "HUOYUEDU_LINGQU_AWARD_C";
        //首冲礼包
        public static string FIRST_GIFT_C = "FIRST_GIFT_C";
        public static string SMASH_BOX_C = "371";
        //go go 侠去抽奖
        public static string GET_QUJIANG_BOX_C = "452";
        
        
         //查看他人信息
        public static string CHECK_OTHER_PLAYER_MESSAGE_C = "374";
        /// <summary>
        /// "273" to "275" form a contiguous run of three keys.
        /// </summary>
        public static string OPEN_ACHIEVEMENT_C = "273";
        public static string CLICK_ACHIEVEMENT_GROUP_C = "274";
        public static string CLICK_ACHIEVEMENT_CHILD_C = "275";
        public static string PLAYOR_STOP_X_Y_C = "326";
        //排行榜
        public static string OPEN_PAI_HANG_BANG_C = "321";
        public static string PAI_HANG_BANG_LING_QU_C = "465";
        //银行
        public static string BANK_BICLICING_MONEY_OK_C = "322";
        /// <summary>
        /// OPEN_BANK_BICLICING_C holds "323", one above the confirm key "322", although it is
        /// declared after it.
        /// </summary>
        public static string OPEN_BANK_BICLICING_C = "323";
        //师徒
        public static string GETOUT_TEACHER_PRENICE_C = "418";
        public static string APPLICATION_TEACHER_C = "419";
        public static string EXPEL_TEACHER_C = "420";
        /// <summary>
        /// LIKAI_TEACHER_C is declared between "420" and "421" but holds "434". Declaration order
        /// and numeric order also differ within this group.
        /// </summary>
        public static string LIKAI_TEACHER_C = "434";
        public static string GET_ALL_TEACHER_PRENICE_C = "421";
        public static string GET_CAMP_TEACHER_C = "422";
        public static string IS_CHENGHAO_C = "424";
        public static string CHENGHAO_SHENGJI_C = "425";
        public static string QUEREN_SHOUTU_C = "430";
        public static string SHITU_PLAYER_CLICK_LINGQU_C = "484";
        public static string SHITU_PLAYER_CLICK_CHUSHI_LINGQU_C = "485";

        //帮会
        public static string CREATE_GUILD_C = "48";
        public static string APPLY_GUILD_C = "49";
        public static string INVITE_PLAYER_C = "50";
        public static string EXIT_GUILD_C = "51";
        public static string KICK_PLAYER_C = "52";
        public static string ALLOW_SHAIKH_C = "53";
        public static string AUDITING_APPLY_C = "54";
        public static string ALL_GUILD_INFO_C = "55";
        /// <summary>
        /// After "48" to "55" the guild keys jump to "94". "56" to "65" belong to the trade keys
        /// above.
        /// </summary>
        public static string AUDITING_INFO_C = "94";
        public static string AUDITING_RESULT_C = "95";
        public static string GUILD_PARTICULAR_INFO_C = "96";
        public static string CLEAR_AUDITING = "97";
        public static string JOB_APPOINT_C = "98";
        public static string GUILD_INTERFACE_C = "99";
        public static string DISBAND_GUILD_C = "100";
        public static string CONTRIBUTE_C = "101";
        public static string ISSUANCE_AFFICHE_C = "102";
        public static string TALK_INFO_C = "103";
        public static string RESPONSE_INVITE_C = "104";
        /// <summary>
        /// Keys such as this one sit under the guild section comment. The compiler treats them the
        /// same as any other field.
        /// </summary>
        public static string ADD_FRIEND_C = "105";
        public static string LOOK_FRIEND_INFO_C = "106";
        public static string ADD_BLACKLIST_C = "107";
        public static string DEL_FRIEND_C = "108";
        public static string GET_FRIEND_INFO_LIST_C = "109";
        public static string GET_TEMP_FRIEND_INFO_LIST_C = "240";
        public static string SEND_FLOWER_C = "SEND_FLOWER_C";
        public static string SEND_FLOWER_OPEN_C = "SEND_FLOWER_OPEN_C";
        //聊天
        public static string ONE_TO_ONE_CHAT_C = "110";
        public static string FRIEND_CHAT_C = "111";
        public static string TEAM_CHAT_C = "112";
        public static string ABOUT_CHAT_C = "113";
        public static string CAMP_CHAT_C = "114";
        public static string WORLD_CHAT_C = "115";
        public static string GUILD_CHAT_C = "116";
        /// <summary>
        /// The chat keys run from "110" to "117", with FACTION_CHAT_C at "341" and
        /// CONFRATERNITY_CHAT_C at "480" outside that run.
        /// </summary>
        public static string FACTION_CHAT_C = "341";
        public static string SYSTEM_CHAT_C = "117";
        public static string CONFRATERNITY_CHAT_C = "480";
        public static string CONNETCT_GM_CMD_C = "CONNETCT_GM_CMD_C";

        /// <summary>
        /// These four keys take the consecutive values "118" to "121" and have no section comment
        /// of their own.
        /// </summary>
        public static string ADD_HERO_ATTR_VALUE_C = "118";
        public static string REMOVE_HERO_ATTR_VALUE_C = "119";
        public static string FINISH_HERO_ATTR_VALUE_C = "120";
        public static string CANCEL_HERO_ATTR_VALUE_C = "121";

        public static string ROLE_RELIVE = "rolerelive";
        public static string EXIT_CAMP_C = "exitcamp";
        
        //摆摊
        public static string MASTER_OPEN_STALL_C = "122";
        public static string MASTER_CLOSE_STALL_C = "123";
        public static string MASTER_ITEMSTALL_ADD_C = "224";
        public static string MASTER_ITEMSTALL_REMOVE_C = "225";
        public static string MASTER_PETSTALL_ADD_C = "226";
        public static string MASTER_PETSTALL_REMOVE_C = "227";
        public static string MASTER_CHANGE_STALLNAME_C = "228";
        public static string MASTER_RESPONSE_OPENSTALL_C = "229";
        public static string CUSTOMER_BUY_ITEMSTALL_C = "230";
        public static string CUSTOMER_BUY_PETSTALL_C = "231";
        public static string VIEW_STALL_C = "232";
        public static string VIEW_STALL_LOG_C = "233";
        public static string MASTER_ITEMSTALL_CHANGE_PRICE_C = "234";
        /// <summary>
        /// The pet-stall price key jumps to "386" while the item-stall price key is "234". Paired
        /// operations need not have neighbouring numbers.
        /// </summary>
        public static string MASTER_PETSTALL_CHANGE_PRICE_C = "386";
        public static string STALL_LOG_CLEAN_C = "236";
        /// <summary>
        /// AFFICHE_INFO_C takes "235", lower than the "236" declared just above it. No code here
        /// depends on the order of declaration.
        /// </summary>
        public static string AFFICHE_INFO_C = "235";
        //任务寻路
        public static string TASK_AUTO_ROAD_C = "238";

        //锻造PID命令
        public static string GOODS_ADDMAGIC_C = "251";
        /// <summary>
        /// GOODS_DELMAGIC_C is "388" while GOODS_ADDMAGIC_C is "251", so an add and its matching
        /// remove are far apart.
        /// </summary>
        public static string GOODS_DELMAGIC_C = "388";
        public static string GOODS_ADDSTAR_C = "252";
        public static string GOODS_AUTO_ADDSTAR_C = "331";
        public static string GOODS_BREAK_C = "253";
        public static string GOODS_BREAK_INFO_C = "320";
        public static string GOODS_STRONG_C = "260";
        public static string GOODS_JIANDING_C = "261";
        public static string GOODS_MINGKE_C = "262";
        public static string STONE_MAKE_C = "265";
        public static string STONE_IN_C = "266";
        public static string STONE_OUT_C = "267";
        public static string STONE_GOOD_C = "268";
        public static string STONE_SMELT_C = "269";
        public static string GOODS_OPEN_C = "270";
        public static string GOODS_MAKE_INFO_C = "303";
        public static string GOODS_MAKE_C = "277";
        public static string COOK_UPGRADE_C = "278";
        public static string COOK_PRESINFO_C = "279";
        public static string COOK_MAKE_C = "305";
        public static string COOK_MAKEINFO_C = "306";
        //修复装备
        public static string FIX_SINGLE_EQUIP_C = "fixsingle";
        public static string FIX_ALL_EQUIP_C = "fixall";
        //物品绑定
        public static string DDP_OPEN_C = "DDP_OPEN_C";
        public static string DDP_STAR_C = "DDP_STAR_C";
        public static string DDP_SUO_C = "DDP_SUO_C";
        public static string DDP_PENG_C = "DDP_PENG_C";
        public static string DDP_CLOSE_C = "DDP_CLOSE_C";
        public static string EQUIP_UPLVL_C = "EQUIP_UPLVL_C";
        public static string EQUIP_STARMOVE_C = "EQUIP_STARMOVE_C";

        //挂机
        public static string GUAJI_SAVE_ITEM = "255";
        /// <summary>
        /// The field name contains a double underscore and must be written that way by callers. Its
        /// value is "258".
        /// </summary>
        public static string GUAJI__CLOSE = "258";
        public static string GUAJI_OPEN = "259";
        public static string GUAJI_RENWU_C = "392";
        public static string GUAJI_ROLE_ADDHP = "GUAJI_ROLE_ADDHP";
        public static string GUAJI_ROLE_ADDMP = "GUAJI_ROLE_ADDMP";
        public static string GUAJI_PTE_ADDHP = "GUAJI_PTE_ADDHP";
        public static string GUAJI_PET_FIGHT = "GUAJI_PET_FIGHT";
        public static string GUAJI_STOP_MOVE = "GUAJI_STOP_MOVE";
        //打开拾取
        public static string CLOSE_COLLECT = "271";
        public static string OPEN_COLLECT = "272";
        //拾取物品
        public static string PICK_UP_GOODS = "281";
        public static string PICK_UP_ALL_GOODS = "282";
        public static string OPEN_PICKUP_C = "439";
        public static string CLOSE_PICKUP_C = "440";
        //门派命令
        public static string CREATE_FACTION = "280";
        public static string FACTION_CONTRIBUTE_C = "288";
        public static string FACTION_ISSUANCE_AFFICHE_C = "284";
        /// <summary>
        /// ADD_GUILD holds "285" and sits in the faction section, not in the guild section above.
        /// </summary>
        public static string ADD_GUILD = "285";
        public static string APPLY_FACTION_C = "286";
        public static string GET_ALL_FACTION_LIST_C = "287";
        public static string FACTION_JOB_APPOINT_C = "289";
        public static string FACTION_AUDITING_INFO_C = "290";
        public static string FACTION_BASIC_INFO_C = "291";
        public static string FACTION_ALL_MEMBER_INFO_C = "292";
        public static string GET_FACTION_ALL_GUILD_INFO_C = "293";
        public static string CLEAR_AUDITING_LIST_C = "294";
        public static string FACTION_AUDITING_RESULT_C = "295";
        public static string KICK_GUILD_C = "296";
        public static string DISBAND_FACTION_C = "297";
        public static string EXIT_FACTION_C = "298";
        public static string RESPONSE_FACTION_INVITE = "299";
        public static string FACTION_DETAIL_C = "300";
        public static string FACTION_DEMISE = "339";
        public static string GET_FACTION_INFO = "340";
        //国家
        public static string COUNTRY_JOB_APPOINT_C = "310";
        /// <summary>
        /// CREATE_COUNTRY_C is "311", one above COUNTRY_JOB_APPOINT_C "310", which is declared
        /// before it.
        /// </summary>
        public static string CREATE_COUNTRY_C = "311";
        public static string COUNTRY_ISSUANCE_AFFICHE_C = "328";
        public static string GET_COUNTRY_INFO_C = "329";
        public static string GET_COUNTRY_GUANZHI_INFO_C = "400";
        public static string COUNTRY_EXECUTE_THE_LAW_C = "401";
        public static string COUNTRY_UNCHAIN_EXECUTE_THE_LAW_C = "402";
        public static string OFFICIAL_MANAGE = "403";
        public static string GET_FENGLU_C = "GET_FENGLU_C";

        //门派传送
        public static string TRANS_C = "283";
        //预先领取物品
        public static string ENCOURAGE_LIST_C = "301";
        public static string ENCOURAGE_HAVE_C = "302";
        public static string CITYWARINFO_HAVE_C = "324";
        public static string CITYWAR_DO_C = "325";
        //结拜命令
        public static string CREATE_CONFRATERNITY_C = "350";
        public static string APPLY_JOIN_CONFRATERNITY_C = "351";
        /// <summary>
        /// The confraternity keys skip "352" between "351" and "353" because OPEN_COPY_MONSTER_C
        /// already holds that value. A number's neighbours in one section do not tell you which key
        /// owns it.
        /// </summary>
        public static string INVITE_JOIN_CONFRATERNITY_C = "353";
        public static string EXIT_CONFRATERNITY_C = "354";
        public static string KICK_PLAYER_CONFRATERNITY_C = "355";
        public static string CONFRATERNITY_JOB_APPOINT_C = "356";
        public static string CONFRATERNITY_AUDITING_C = "357";
        public static string CLEAR_CONFRATERNITY_AUDITING_LIST_C = "379";
        public static string BENEFICENCE_C = "358";
        public static string DISBAND_CONFRATERNITY_C = "359";
        public static string CONFRATERNITY_GET_ABOUT_LIST_C = "366";
        public static string INVITE_RESULT_C = "367";
        public static string CONFRATERNITY_DEMISE_C = "370";
        public static string AFFICHE_CONFRATERNITY_C = "380";
        public static string MOFIFY_ENOUNCE_C = "381";
        public static string CONFRATERNITY_UP_LEVEL_C = "382";
        //card card card
        public static string AFFIRMCONVERT_C = "372";
        public static string FLYPET_AFFIRMCONVERT_C = "FLYPET_AFFIRMCONVERT_C";
        public static string EQUIP_GET_CONVERT_C = "EQUIP_GET_CONVERT_C";
        public static string EQUIP_BUY_CONVERT_C = "EQUIP_BUY_CONVERT_C";

        public static string GET_ALL_GANG_LIST_C = "376";
        public static string GET_ALL_GANG_EACH_LIST_C = "377";
        public static string GET_MY_GANG_EACH_LIST_C = "378";
        public static string JION_WAR_C = "413";
        //宠物技能学习
        public static string GET_PET_ASKILL_LIST_C = "398";
        /// <summary>
        /// GET_PET_UPSKILL_LIST_C holds "423", outside the "398" to "412" range of the other pet
        /// skill keys.
        /// </summary>
        public static string GET_PET_UPSKILL_LIST_C = "423";
        public static string GET_PET_SKILL_NEED_LIST_C = "412";
        public static string LEARN_PET_SKILL_C = "399";
        public static string UP_GRADE_PET_SKILL_C = "404";
        public static string REPLACE_PET_SKILL_C = "405";

        public static string ADD_STORE_C = "406";
        public static string ADD_STORE_LOC_C = "407";
        public static string REMOVE_STORE_C = "408";
        public static string REMOVE_STORE_LOC_C = "409";
        public static string MOVE_STORE_C = "410";
        public static string STORE_INFO_C = "411";
        /// <summary>
        /// The store money keys resume at "414" after STORE_INFO_C "411". The two numbers between,
        /// "412" and "413", belong to GET_PET_SKILL_NEED_LIST_C and JION_WAR_C.
        /// </summary>
        public static string STORE_ADD_MONEY_C = "414";
        public static string STORE_REMOVE_MONEY_C = "415";
        public static string STORE_ADD_BINDMONEY_C = "416";
        public static string STORE_REMOVE_BINDMONEY_C = "417";
        
        public static string MOVE_QJ_STORE_C = "427";
        public static string REMOVE_QJ_STORE_C = "428";
        public static string QJ_STORE_INTO_C = "429";
        public static string REMOVEALL_QJ_STORE_C = "432";
        public static string CLEAR_QJ_STORE_C = "433";//清空
        /// <summary>
        /// DIUQI_QUJINGCANGKU_GOOD holds "479", while the other keys in this group lie between
        /// "427" and "433".
        /// </summary>
        public static string DIUQI_QUJINGCANGKU_GOOD  = "479";//放弃取经仓库物品

        public static string ARRANGE_BAG_C = "453";//背包整理ARRANGE_BAG_C
        public static string ARRANGE_STORE_C = "454";//仓库整理ARRANGE_STORE_C
        public static string ARRANGE_QJ_STORE_C = "455";//取经仓库整理

        //锁功能：
        public static string PASSWORLDLOCK_SET_PASSWORLD = "435";
        public static string PASSWORLDLOCK_SET_NEW_PASSWORLD = "436";
        public static string PASSWORLDLOCK_LOCK_GOODS = "437";
        public static string PASSWORLDLOCK_CLEARLOCK_GOODS = "438";
        /// <summary>
        /// POWER_CLEARLOCK and CLEAR_POWER_CLEARLOCK hold "471" and "482", away from the "435" to
        /// "438" run of the other lock keys.
        /// </summary>
        public static string POWER_CLEARLOCK = "471";        
        public static string CLEAR_POWER_CLEARLOCK = "482";

        //临时首冲奖励礼包
        public static string GOBACK_RECORD_C = "441";
        //召回坐骑
        public static string GOBACK_FLY_C = "442";
        //激活临时活动
        public static string GOBACK_ADDNUM_C = "444";
        
        //退出副本
        public static string EXIT_FUBEN_C = "457";
        //便桥传送
        public static string BIANJING_CHUANSONG_C = "459";
        //极限传送
        public static string SUPER_CHUANSONG_C = "460";
        /// <summary>
        /// Q_EXIT_FUBEN_C_C holds "483", while EXIT_FUBEN_C holds "457". The field name ends in
        /// _C_C and must be written as it stands.
        /// </summary>
        public static string Q_EXIT_FUBEN_C_C = "483";

        //便桥召唤
        public static string BIANJING_ACCETP_ZHAOHUAN_C = "BIANJING_ACCETP_ZHAOHUAN_C";
        public static string BIANJING_XIAOHAO_MONEY_C = "BIANJING_XIAOHAO_MONEY_C";
        //推广员信息
        public static string PROMOTER_ALL_INFO = "461";
        public static string GET_PRESENT_C = "462";
        public static string CHONGZHI_DC_RC = "464";
        //人人账户验证
        public static string RENREN_LOGIN_C = "466";
        //透视
        public static string CLEWMESSAGE_C = "467";

        //清除buff
        public static string REMOVE_BUFF_C = "469";

        //修行
        public static string TYPE_HERO_PRACTICE_INFO = "473";//从服务器拿信息
        public static string TYPE_HERO_START_PRACTICE = "474";//开始修行
        public static string TYPE_HERO_tACTICS_PRACTICE = "475";//立即完成
        public static string TYPE_PLAYERGIFT_ASTAR_LIST_C = "476";
        /// <summary>
        /// TYPE_PLAYERGIFT_ASTAR_ADD_C is "481", not the "477" that would follow "476". "477"
        /// belongs to PET_HUOHOU_C.
        /// </summary>
        public static string TYPE_PLAYERGIFT_ASTAR_ADD_C = "481";

        //造化命令
        public static string OPENT_ZAO_HUA_C = "486";
        public static string OK_ZAO_HUA_C = "487";
        public static string FRE_PIC_INIT_C = "488";
        public static string FRE_PIC_ATACK_C = "489";
        public static string FRE_PIC_CHECK_C = "490";
        public static string EQUIPUP_C = "492";
        //布道
        public static string BUFFER_DAZUO_C = "493";
        //融神
        public static string GOODS_RONGSHEN = "496";
        public static string GOODS_ZHUANHUAN = "497";
        public static string FRIEND_ZHUFU = "498";
        public static string DOUFAQUNYINGHUI_ENTER_TISHI = "499";       //开门战斗群英会提示
        public static string DOUFAQUNYINGHUI_EXIT_TISHI = "503";        //退出门战斗群英会提示
        public static string MENPAIJINGJI_ENTER_TISHI = "506";          //派竞技提示
        /// <summary>
        /// The numeric values "499", "503" and "506" sit beside the word value
        /// "XIANMODAZHAN_ENTER_TISHI" in one group of keys.
        /// </summary>
        public static string XIANMODAZHAN_ENTER_TISHI = "XIANMODAZHAN_ENTER_TISHI";          //仙魔大战提示

        public static string BUY_HUOLI_TISHI = "500";  //购买活力提示
        public static string NEXT_YAOMOZHI = "501";//挑战下一个妖魔志人物
        public static string EXIT_YAOMOZHI = "502";//退出妖魔志

        //竞技
        public static string OPEN_JINGJI_PANEL = "OPEN_JINGJI_PANEL";
        public static string OPEN_JIQING_PVP_PANEL = "OPEN_JIQING_PVP_PANEL";
        public static string JINGJI_TIAOZHAN_HERO = "JINGJI_TIAOZHAN_HERO";
        public static string JINGJI_GOUMAI_NUM = "JINGJI_GOUMAI_NUM";
        public static string JINGJI_GET_RECORD_C = "JINGJI_GET_RECORD_C";
        //装备天赋命令
        public static string EQUIP_STAR_ACTION_DECIDE = "504";
        public static string EQUIP_STAR_ACTION = "505";
        /// <summary>
        /// The MAIL_ keys take "507" to "512", right after "504" and "505". "506" is
        /// MENPAIJINGJI_ENTER_TISHI, declared in an earlier section.
        /// </summary>
        public static string MAIL_DELETE = "507";
        public static string MAIL_READ = "508";
        public static string MAIL_RETRIEVE = "509";
        public static string MAIL_GETCONTENT = "510";
        public static string MAIL_GETMAILLIST = "511";
        public static string MAIL_ONECLICKMAIL = "512";

        //法宝命令
        public static string CHUAN_FABAO_C = "CHANG_FABAO_C";
        /// <summary>
        /// TUO_FABAO_C is the first numeric fabao key. CHUAN_FABAO_C just above uses the word value
        /// "CHANG_FABAO_C", which differs from its own field name, so text matching must use that
        /// value.
        /// </summary>
        public static string TUO_FABAO_C = "514";
        public static string FABAO_CHONGZHU_C = "515";
        public static string FABAO_SHENCUI_C = "516";
        public static string FABAO_WEISHI_C = "517";
        public static string FABAO_INIT_C = "518";
        public static string FABAO_XIANGQIAN_C = "519";
        public static string FABAO_CHONGZHOU_MONEY = "520";
        public static string FABAO_WEISHI_LINGQI = "521";


        //双修
        public static string SHUANGXIU_OK = "SHUANGXIU_OK";
        public static string SHUANGXIU_YAOQING = "SHUANGXIU_YAOQING";

        //等待传送奇怪的东西
        public static string PASSAGES_TIME_START = "PASSAGES_TIME_START";
        public static string PASSAGES_TIME_END = "PASSAGES_TIME_END";

        /// <summary>
        /// The value repeats the field name, JUMP_TIAOYUE_C, as word-valued static keys usually do.
        /// </summary>
        public static string JUMP_TIAOYUE_C = "JUMP_TIAOYUE_C";//抛出到固定位置 （跳跃）

        //通关卡   送大礼包
        public static string CARD_GET_BIG_GUAN_QIA = "CARD_GET_BIG_GUAN_QIA";
        //领取（侠客招募）奖励
        public static string LINGQU_MANXING_JIANGLI = "LINGQU_MANXING_JIANGLI";
        //吃面 
        public static string EAT_NOODLE = "EAT_NOODLE";

        //商城
        public static string SC_GET_GOODS = "SC_GET_GOODS";
        public static string SC_BUY_GOODS = "SC_BUY_GOODS";
        public static string SC_GET_ORDERMSG = "SC_GET_ORDERMSG";
        public static string SC_CHOGNZHI_PANEL = "SC_CHOGNZHI_PANEL";
        public static string SC_GET_HERO_C = "SC_GET_HERO_C";
        /// <summary>
        /// SC_GET_HERO_C and SC_BUY_HERO_C end in _C, while the other SC_ keys do not. Only the
        /// values, which repeat each name, are compared.
        /// </summary>
        public static string SC_BUY_HERO_C = "SC_BUY_HERO_C";
 
        //徒弟养成，卡牌紫将界面点击创建按钮的时候发送这个请求
        public static string CREATE_FIRST_DIZI = "CREATE_FIRST_DIZI";

        //卡牌战开始战斗
        public static string CARD_START_BATTLE = "CARD_START_BATTLE";
    }      
}
