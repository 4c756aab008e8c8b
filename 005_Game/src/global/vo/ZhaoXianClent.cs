/*
 * Holds one recruitment reply. The constructor records only the sub-module number, and InitData
 * must run before the lists, the dictionary or the result are filled, because they stay null until
 * then.
 */
using System.Collections.Generic;

/// <summary>
/// 招贤数据（模块 41）：ZhaoXianServer 与招贤的回复填好后，作为 "ZhaoXianClent" 通知的内容发给招贤界面。
/// </summary>
public class ZhaoXianClent
{
    public int XiaoMoKuai;//小模块号（XiaoMoKuaiEnum）
    public bool isShuaxinLieBian;//弟子列表是否刷新成功

    public ZhaoXianBangDan zhaoXianBangDanClent;//招贤榜单
    public HuoDongBangDan huoDongBangDanClent;//活动榜单

    /// <summary>
    /// Stored separately from the dictionary's own Count.
    /// </summary>
    public int zhaoXianWuPinLen;
    /// <summary>
    /// Keyed by position, the same value that ZhaoXianWuPinClent keeps as Tag.
    /// </summary>
    public Dictionary<int, ZhaoXianWuPinClent> zhaoXianWuPinClentDic;//位置→招贤物品
    public int zhaoXianLieBianSXDJS;//招贤列表自动刷新的倒计时
    public int zhaoXianWuPinSXDJS;//招贤物品列表刷新的倒计时

    public ZhaoXianSucced zhaoXianSucced;//招贤结果

    public ZhaoXianClent(int xiaoMoKuai)
    {
        XiaoMoKuai = xiaoMoKuai;
    }

    public void InitData()
    {
        zhaoXianBangDanClent = new ZhaoXianBangDan();
        huoDongBangDanClent = new HuoDongBangDan();
        zhaoXianWuPinClentDic = new Dictionary<int, ZhaoXianWuPinClent>();
        zhaoXianSucced = new ZhaoXianSucced();
    }

    public class ZhaoXianBangDan
    {
        public int idsLen;
        /// <summary>
        /// Created with the object, so this list is never null, unlike the outer fields before
        /// InitData.
        /// </summary>
        public List<int> ids = new List<int>();//弟子id
    }

    public class HuoDongBangDan
    {
        public bool isHuoDongOpen;
        public int daojishiTianshu;//活动剩余天数
        public int idsLen;
        public List<int> ids = new List<int>();//弟子id
    }

    public class ZhaoXianSucced
    {
        public bool isSucced;
        public int tag;//消耗的招贤物品的位置
        public int wuPinId;//该位置换上的新物品
        public int zhaoXianDiziId;//招到的弟子（魂魄）
        public int num;//魂魄数量
    }
}

/// <summary>
/// 一件招贤物品：物品 id 与它在列表里的位置。
/// </summary>
public class ZhaoXianWuPinClent
{
    public int Id;
    public int Tag;

    /// <summary>
    /// Pairs a goods id with its position in the recruitment goods list.
    /// </summary>
    public ZhaoXianWuPinClent(int id, int tag)
    {
        Id = id;
        Tag = tag;
    }
}
