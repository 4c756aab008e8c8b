using System;
namespace game.facade.app
{
    /// <summary>
    /// 应用命令常量
    /// </summary>
    public class ApplicationCMD
    {
        /// <summary>
        /// Notification names are plain strings, and PureMVC maps commands by exact name. Every
        /// value here must stay unique, or two commands would share handlers. START_BATTLE uses its
        /// own name as its value, unlike the numeric ones.
        /// </summary>
        public ApplicationCMD()
        {
        }

        /// <summary>
        /// DebugCommand    即调试命令   
        /// </summary>
        public static String DEBUG_CMD = "0";

        /// <summary>
        /// ConnectToServerCommand   即连接服务器命令
        /// </summary>
        public static String CONNECT_TO_SERVER = "1";

        /// <summary>
        /// CloseServerCommand       即关闭服务器命令
        /// </summary>
        public static String CLOSE_SERVER = "2";

        /// <summary>
        /// 应用启动
        /// </summary>
        public static readonly String APP_START = "5";

        /// <summary>
        /// 系统异常
        /// </summary>
        public static readonly String SYS_EXCEPTION = "6";


        /// <summary>
        /// ChangeSceneCommand       即切换场景命令
        /// </summary>
        public static String CHANGE_LOGIN = "7";

        /// <summary>
        /// ChangeSceneCommand       即切换场景命令
        /// </summary>
        public static String CHANGE_SCENE = "8";

        /// <summary>
        /// 切换到选角场景
        /// </summary>
        public static String CHANGE_TO_SELECT_ROLE = "9";

        /// <summary>
        /// 切换到创角场景
        /// </summary>
        public static String CHANGE_TO_CREATE_ROLE = "10";

        /// <summary>
        /// 启动加载
        /// </summary>
        public static String INIT = "11";

        /// <summary>
        /// 初始化场景数据
        /// </summary>
        public static String INIT_SCENE = "12";

        /// <summary>
        /// 获取副本数据
        /// </summary>
        public static String GET_GUAN_QIA_DATA_BACK = "13";

        /// <summary>
        /// 开始战斗
        /// </summary>
        public static String START_BATTLE = "START_BATTLE";
    }
}
