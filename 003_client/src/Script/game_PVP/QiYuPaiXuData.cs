using System.Xml.Serialization;

/// <summary>
/// 奇遇活动排序数据
/// </summary>
public class QiYuPaiXuData
{
    public int id;                  //id
    /// <summary>
    /// QiYuPaiXuConfigData uses this as its dictionary key, so a repeat throws while loading.
    /// </summary>
    public string activeId;         //活动id
    public string name;             //名称
    public int realWeight;          //实际权重
    public int normalWeight;        //平常权重
}
