/*
 * Turns a table of server status levels into ServerStatusConfig objects keyed by status id. Each
 * object carries a display name, a join flag, tooltip text and a color chosen from a numeric code.
 * The constructor is private, so the single instance can only come from GetSelf. Init replaces the
 * whole table whenever it gets more than two lines, and GetServerStatusForStatusID returns null
 * for any id missing from it.
 */
using System.Collections.Generic;

/// <summary>
/// 服务器状态配置文件
/// </summary>
public class ServerStatusConfigData
{

    private static ServerStatusConfigData instance;

    private Dictionary<int, ServerStatusConfig> datas; //所有的服务器状态配置信息，key:服务器状态等级

    #region 单例方法

    /// <summary>
    /// 单例
    /// </summary>
    /// <returns></returns>
    public static ServerStatusConfigData GetSelf() {
        if (instance == null) {
            instance = new ServerStatusConfigData();
            return instance;
        }
        return instance;
    }

    /// <summary>
    /// 私有化构造函数，不让外部创建实例
    /// </summary>
    private ServerStatusConfigData() {
        datas = new Dictionary<int, ServerStatusConfig>();
    }

    #endregion

    /// <summary>
    /// 根据服务器状态等级获取服务器状态配置信息(ServerStatusConfig)
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ServerStatusConfig GetServerStatusForStatusID(int id)
    {
        ServerStatusConfig config = null;
        // On a miss, TryGetValue leaves config null and the method returns null, so callers must
        // check for null.
        if (datas.TryGetValue(id, out config))
        {
            return config;
        }

        return null;
    }

    /// <summary>
    /// 把文本解析到文件文件
    /// </summary>
    public void Init(string[] allTextsLines)
    {
        // With a null array or two lines or fewer, Init returns before Clear, so earlier data
        // stays in place. Otherwise, clearing first lets Init run again without Add throwing on
        // ids already loaded.
        if( allTextsLines == null || allTextsLines.Length <= 2)
        {
            return;
        }

        datas.Clear();

        //从第2行开始解析，前两行不要
        for (int i = 2; i < allTextsLines.Length; i++ )
        {
            // Because of Trim, lines holding only whitespace, including a lone '\r', are skipped
            // as well as empty ones.
            if (string.IsNullOrEmpty(allTextsLines[i].Trim()))
            {
                continue;
            }

            ServerStatusConfig data = new ServerStatusConfig();

            string[] subTexts = allTextsLines[i].Split('\t');

            //服务器等级ID
            data.statusID = System.Convert.ToInt32(subTexts[0]);

            //服务器的状态名称(如，疾风，人潮，爆满等)
            data.StatusName = subTexts[1];

            //是否能进入该服务器选服务器界面进行选择
            data.canJoin = subTexts[2] == "1";

            //鼠标放上去查看的提示说明文本
            data.Tips = subTexts[3];

            //当前服务器状态对应的颜色(如：绿色，红色，灰色等)
            int colorValue = System.Convert.ToInt32(subTexts[4]);
            // Codes 1, 2 and 3 map to Green, Grey and Red. Any other code, for example 0 or 5,
            // becomes None. The switch keeps unknown numbers from being stored as undefined enum
            // values.
            switch (colorValue)
            {
                //1：绿色
                case 1:
                    data.Color = ServerStatusConfig.ServerColorEnum.Green;
                    break;
                case 2:
                    data.Color = ServerStatusConfig.ServerColorEnum.Grey;
                    break;
                case 3:
                    data.Color = ServerStatusConfig.ServerColorEnum.Red;
                    break;
                default:
                    data.Color = ServerStatusConfig.ServerColorEnum.None;
                    break;
            }

            // A repeated statusID within one Init throws ArgumentException.
            datas.Add(data.statusID, data);
        }
    }
}

/// <summary>
/// 每一个服务器状态的对象
/// </summary>
public class ServerStatusConfig
{
    /// <summary>
    /// The numeric values match the color codes that Init reads from column 4.
    /// </summary>
    public enum ServerColorEnum
    {
        /// <summary>
        /// 没有颜色，即灰色
        /// </summary>
        None = 0,

        /// <summary>
        /// 绿色
        /// </summary>
        Green = 1,

        /// <summary>
        /// 灰色
        /// </summary>
        Grey = 2,

        /// <summary>
        /// 红色
        /// </summary>
        Red = 3
    }

    /// <summary>
    /// 服务器状态ID
    /// </summary>
    public int statusID;

    /// <summary>
    /// 服务器状态名称
    /// </summary>
    public string StatusName = "";

    /// <summary>
    /// 是否能加入服务器
    /// </summary>
    public bool canJoin;

    /// <summary>
    /// 鼠标放上去提示
    /// </summary>
    public string Tips = "";

    /// <summary>
    /// 服务器状态值对应的表现颜色
    /// </summary>
    public ServerColorEnum Color;
}
