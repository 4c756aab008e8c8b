/*
 * Defines UIEvent, a BaseEvent subclass, together with the string keys that name each UI message.
 * Senders and listeners agree on a message only through these string values, so two constants with
 * equal text could not be told apart; the values shown here are all distinct. The keys mix static
 * readonly fields, which are fixed once the type is initialized, with plain static fields that any
 * code can reassign at runtime.
 */
using System;
 
namespace game.events
{
    /// <summary>
    /// 全局UI的消息命令与派发
    /// </summary>
    public class UIEvent : BaseEvent
    {
        /// <summary>
        /// type, bubbles and cancelable are passed through to BaseEvent, whose constructor stores
        /// only the payload, so an instance carries its data but not its key.
        /// </summary>
        public UIEvent(string type, object data = null, bool bubbles = false, bool cancelable = false)
            : base(type, data, bubbles, cancelable)
        {
 
        }

        /// <summary>
        /// 重新刷新顶部图标显示
        /// </summary>
        public static readonly string RE_SHOW_ICON = "assets.reShowIcon";
        /// <summary>
        /// 防溢出处理
        /// </summary>
        public static readonly String ENTER_SETFOCUS = "Enter_SetFocus";

        /// <summary>
        /// 频道私聊点击
        /// </summary>
        public static readonly String PRIVATE_TALK = "private_talk";

        /// <summary>
        /// 图标动画切换
        /// </summary>
        public static readonly String MOVIECLIP_CHANGE = "movieclip_change";

        /// <summary>
        /// 列表单机
        /// </summary>
        public static readonly String ON_SIMPLELIST_ITEM_CLICK = "onListItemClick";

        /// <summary>
        /// 列表项双击
        /// </summary>
        public static readonly String ON_SIMPLELIST_ITEM_DOUBLECLICK = "onListItemDoubleClick";

        /// <summary>
        /// 对话目标改变
        /// </summary>
        public static readonly String ON_TALK_TARGET_CHANGE = "onTalkTargetChange";
        /// <summary>
        /// 请求切换子列表
        /// </summary>
        public static readonly String CHANGE_LIST = "changeList";

        /// <summary>
        /// つ拆分确定
        /// </summary>
        public static String SPLIT_SURE = "splitSure";
        /// <summary>
        /// 取消拆分
        /// </summary>
        public static String SPLIT_CANCEL = "splitCancel";

        /// <summary>
        /// Not readonly, like the other SET_ keys below and MOUSEOVER. Assigning a new value
        /// changes what later readers send or listen for, while code that has already copied the
        /// old string keeps it, and the two sides then stop matching.
        /// </summary>
        public static String SET_NAME = "setName";

        public static String SET_TEXT = "setText";

        public static String SET_TEXTFORMAT = "setTextformat";

        public static String SET_BG = "setBg";

        public static String SET_SIZE = "setSize";

        public static String SET_SCALE9GRID = "setScale9Grid";

        public static String MOUSEOVER = "mouseOver";

        public static String STOP_SPARK_MENU = "stopSparkMenu"; //把菜单或按钮停止闪烁
        /// <summary>
        ///　关闭宠物污染面板 
        /// </summary>
        public static readonly String CLOSE_PET_GENIUS_PANEL = "closePetgeniusPanel";
        /// <summary>
        /// STUDY_SKILL_PANEL_CLOSE and STUDY_SKILL_PANEL_CHANGE are separate keys with a shared
        /// prefix; handling one does not cover the other.
        /// </summary>
        public static String STUDY_SKILL_PANEL_CLOSE = "study_Skill_Panel_Close";

        public static String STUDY_SKILL_PANEL_CHANGE = "study_Skill_Panel_Change";

        //开启系统公告面板
        public static String NOTICE_PANEL_DISPLAY = "notice_panel_display";
        /// <summary>
        /// 浏览公告
        /// </summary>
        public static readonly String LOOK_NOTE = "look_note";

        /// <summary>
        ///　检查是否有公告需要弹出
        /// </summary>
        public static String CHECK_NOTICE = "check_notice";

        public static String REFRESH_POINTS_AND_ETC = "refresh_points_and_etc";

        public static String CHECK_WUPINBUFFER = "check_wupinBuffer";



        //关闭玩家右键菜单
        public static String CLOSE_TOOLTIP = "close_toolTip";

        //收藏技能
        public static String COLLEDTION_SKILL = "collection_skill";

        //在快捷栏使用技能
        public static String USE_SKILL = "use_skill";

        //在快捷栏使用非战斗技能
        public static String USE_NOT_BATTLE_SKILL = "use_not_battle_skill";

        //刷新物品信息像面板
        public static String WUPINNAME_RECYCLEPRICE = "wupinName_recyclePrice";

        /// <summary>
        /// These two keys differ in the case of their suffix, "true" versus "FALSE". C# string
        /// equality is case-sensitive by default, so they are different messages.
        /// </summary>
        public static String ITEMRIGHTClickTRUE = "item_rightclick_true";
        public static String ITEMRIGHTClickFALSE = "item_rightclick_FALSE";
        /// <summary>
        /// These four keys are plain static fields and can be reassigned at runtime, unlike the
        /// readonly keys further down.
        /// </summary>
        public static String CLOSE_PLAYER_POINT_NOTICE = "close_player_point_notice";
        public static String DISPLAY_ADD_QUESTION_PANEL = "display_add_question_panel";
        public static String CLONE_PANEL_BUTTON_USE = "clone_panel_button_use";
        public static String CLOSE_PET_CLONE_PROP_PANEL = "close_pet_clone_prop_panel";

        //打开独立宠物资质面板。给学习技能调用
        public static String OPEN_PET_GENIUS_PANEL_BY_STUDY_SKILL = "open_pet_genius_panel_by_study_skill";

        /// <summary>
        ///刷新独立宠物资质面板
        /// </summary>
        public static String REFRESH_PET_GENIUS_PANEL_PETINDEX = "refresh_pet_genius_panel_petIndex";

        //刷新背包宠物太多的面板的索引
        public static String REFRESH_PACKAGE_PET_PANEL = "refresh_package_pet_panel";

        //刷新技能面板
        public static String REFRESH_SKILLBOARD_PANEL = "refresh_skillboard_panel";

        /// <summary>
        /// "demo" is also the start of DEMO_PLAY's "demoPlay"; only full string equality keeps the
        /// two apart.
        /// </summary>
        public static String DEMO = "demo";

        //图标闪动关闭    demo帮助
        public static String DEMO_PLAY = "demoPlay";

        public static String TASKID = "taskid";

        //任务模块的npc动态图标动画打开玩家流程图
        public static String OPEN_PLAYERFLOWCHART = "open_playerFlowChart";

        //屏蔽菜单
        public static readonly String MASK_MENU = "maskMenu";

        //关闭屏蔽菜单
        public static readonly String RELAX_MENU = "relaxMenu";
        /// <summary>
        ///  刷新摊位留言
        /// </summary>
        public static readonly String REFRESH_STALL_NOTE = "refresh_stall_note";
        /// <summary>
        /// 刷新面板摊位收藏次数
        /// </summary>
        public static readonly String REFRESH_SHOP_COLLECTCOUNT = "refresh_shop_collectCount";

        /// <summary>
        /// 宠物属性（查看别的玩家的宠物属性）
        /// </summary>
        public static String PET_ATTRIBUTES_PANEL_OPEN = "pet_attributes_panel_open";

        /// <summary>
        /// 打开技能面板，并切换到刚学习的面板中去。
        /// </summary>
        public static String SKILL_PANEL_OPEN = "skill_panel_open";
        /// <summary>
        /// 关闭玩家流程图面板
        /// </summary>
        public static String CLOSE_PLAYERFLOWCHART = "close_PlayerFlowChart";

        /// <summary>
        /// 关闭NPC出售面板
        /// </summary>
        public static String CLOSE_NPCBUSINESS_PANEL = "close_npcbusiness_panel";

        /// <summary>
        /// 关闭玩家NPC出售面板
        /// </summary>
        public static String CLOSE_PLAYERNPCBUSINESS_PANEL = "close_playerbusiness_panel";

        /// <summary>
        /// 关闭药店面板
        /// </summary>
        public static String CLOSE_MEDICINE_PANEL = "close_medicine_panel";

        /// <summary>
        /// 关闭系统选项设置面板
        /// </summary>
        public static String CLOSE_SYSTEMOPTIONSET_PANEL = "close_systemoptionset_panel";

        /// <summary>
        /// 关闭收藏面板
        /// </summary>
        public static String CLOSE_COLLECTION_PANEL = "close_collection_panel";

        /// <summary>
        /// 打开技能面板(技能大全）
        /// </summary>
        public static String OPEN_SKILL_PANEL = "open_skill_panel";

        /// <summary>
        /// 刷新玩家活跃度
        /// </summary>
        public static String REFRESH_PLAYER_ACTIVEVALUE = "refresh_player_activeValue";
        //刷新玩家体力
        public static String REFRESH_PLAYER_THEW = "refresh_player_thew";

        //重置背包状 
        public static String RESET_BACKPACK_STATE = "reset_backpack_state";


        //在快捷栏中使用药剂
        public static String USE_BUFFER = "use_buffer";

        //摆摊选取单体物品
        public static readonly String STALL_SELECTED_OBJECT = "stall_selected_object";
        //关闭摆摊（寻求帮助）面板
        public static readonly String CLOSE_STALL_PANEL = "close_stall_panel";

        /// <summary>
        /// 主线任务箭头闪烁处理
        /// </summary>
        public static readonly String GUILD_BUILD_TIP = "guild_Build_tip";

        /// <summary>
        /// Unlike the SPLIT_SURE and SPLIT_CANCEL pair, this key and FALERT_CANCEL are readonly, so
        /// their values are fixed once UIEvent's static fields are initialized.
        /// </summary>
        public static readonly String FALERT_SURE = "falertSure";

        public static readonly String FALERT_CANCEL = "falertCancel";
        //打开新手礼包，根据服务器停端来开启相应补偿
        public static readonly String REFRESH_XINSHOULIBAO = "refresh_xinshoudalibao";

        public static readonly String USE_ITEM_BYRENSHENGUO_SUCCESS = "use_Item_ByRenShenGuo_Success";

        public static readonly String CLOSE_H_B_PANEL = "close_h_b_panel";
        /// <summary>
        /// 列表变化
        /// </summary>
        public static readonly String DATAGRID_CHANGED = "dataGrid_changed";
        //迷宫打怪事件
        public static readonly String MIGONG_ONE = "migong_one";
        //迷宫五次打怪事件
        public static readonly String MIGONG_five = "migong_five";
        //迷宫20次打怪事件
        public static readonly String MIGONG_TWN = "migong_twn";
        public static readonly String REFRESH_HAPPYHOME_MESSAGE = "refresh_happyhome_message";
        //君主经验到
        public static readonly String RE_JINGYANDAO = "re_jingyandao";

        /// <summary>
        /// FIGHT_START and FIGHT_END are UI keys whose values differ from
        /// ApplicationCMD.START_BATTLE, so the UI keys and the application command never match each
        /// other.
        /// </summary>
        public static readonly String FIGHT_START = "fightStart";

        public static readonly String FIGHT_END = "fightEnd";

        /// <summary>
        /// 关闭快捷技能面板
        /// </summary>
        public static readonly String CLOSE_QUICKSKILL = "close_quickskill";

        /// <summary>
        /// 面板关闭事件
        /// </summary>
        public static readonly String PANELCLOSE = "panelclose";
        /// <summary>
        /// 死亡
        /// </summary>
        public static readonly String DEAD = "dead";
    }
}
