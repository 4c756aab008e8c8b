using System;
using System.Collections.Generic;
using System.Xml.Serialization;


/// <summary>
/// 任务配置
/// </summary>
public class RenWuConfigData
{

    public static RenWuConfigData instance;//单例

    private Dictionary<int, RenWuConfig> renWuConfigDic;//所有的任务配置  <任务的id,配置信息>

    /// <summary>
    /// 构造方法 
    /// </summary>
    public RenWuConfigData()
    {
        renWuConfigDic = new Dictionary<int, RenWuConfig>();
    }

    /// <summary>
    /// 得到单例对象
    /// </summary>
    /// <returns></returns>
    public static RenWuConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new RenWuConfigData();
            return instance;
        }
        return instance;
    }

    /// <summary>
    /// 获取所有的任务配置 消息
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, RenWuConfig> getRenWuConfigDic()
    {
        // Returns the stored dictionary itself, so changes by a caller affect every later lookup.
        if (renWuConfigDic == null)
        {
            renWuConfigDic = new Dictionary<int, RenWuConfig>();
        }
        return renWuConfigDic;
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public RenWuConfig getRenWunConfigDic(int id)
    {
        if (renWuConfigDic == null)
        {
            return null;
        }
        if (!renWuConfigDic.ContainsKey(id))
        {
            return null;
        }
        return renWuConfigDic[id];
    }

    /// <summary>
    /// 初始化任务数据
    /// </summary>
    /// <param name="txts"></param>
    public void init(string[] txts)
    {
            for (int i = 2; i < txts.Length; i++)
            {
                string txt = txts[i];

                if (txt.Length == 0)
                {
                    continue;
                }


                // Rows need at least 10 tab-separated columns, or indexing strs throws and stops
                // the load.
                string[] strs = txt.Split('\t');
                RenWuConfig data = new RenWuConfig();


                //strs[0]——id
                data.Id = System.Convert.ToInt32(strs[0]);
                //任务名
                data.name = strs[1];
                //描述
                data.desc = strs[2];
                //图标
                data.icon = strs[3];
                //功能开启等级
                data.unlockLevel = System.Convert.ToInt16(strs[4]);

                //领取条件
                data.lingquTian = System.Convert.ToInt16(strs[5]);
                //任务类型
                data.trackType = strs[6];

                // These ToInt16 conversions, like unlockLevel and lingquTian above, throw outside
                // -32768..32767 although the fields are int.
                data.times = System.Convert.ToInt16(strs[7]);
                data.zhutangtai = System.Convert.ToInt16(strs[8]);
                data.jianglidesc = strs[9];

                // A repeated id keeps the first row and drops later ones without error. A second
                // init on the same instance therefore changes no id that is already loaded.
                if (!renWuConfigDic.ContainsKey(data.Id))
                {
                    renWuConfigDic.Add(data.Id, data);
                }
            }
    }
}

/// <summary>
/// Fields are filled by column position in RenWuConfigData.init, from 0 for Id to 9 for
/// jianglidesc.
/// </summary>
public class RenWuConfig
{
    /// <summary>
    /// 前往
    /// </summary>
    public const int QianWang = 2;

    /// <summary>
    /// 领取
    /// </summary>
    public const int LingQu = 1;

    /// <summary>
    /// 任务id
    /// </summary>
	public int Id;

    /// <summary>
    /// 任务名
    /// </summary>
    public string name;

    /// <summary>
    /// 任务描述
    /// </summary>
    public string desc;

    /// <summary>
    /// 图标
    /// </summary>
    public string icon;

    /// <summary>
    /// 解锁等级
    /// </summary>
    public int unlockLevel;

    /// <summary>
    /// 领取条件
    /// </summary>
    public int lingquTian;

    /// <summary>
    /// 跟踪操作类型
    /// </summary>
    public string trackType;

    /// <summary>
    /// 跟踪操作类型参数
    /// </summary>
    public int times;

    /// <summary>
    /// 主堂台状态
    /// </summary>
    public int zhutangtai;

    /// <summary>
    /// 奖励描述
    /// </summary>
    public string jianglidesc;
   
}
