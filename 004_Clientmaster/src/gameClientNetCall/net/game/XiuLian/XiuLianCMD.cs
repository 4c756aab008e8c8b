using com.game.net;
using game.controller;
using game.facade.data;
using game.log;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
namespace com.game.net.game.controller.XiuLian
{
	public class XiuLianCMD
	{
		/// <summary>
		/// 20 to 23 match the second byte that XiuLianDaoJuCommad, XiuLianBiaoCommad,
		/// XiuLianCommand and XiuLianShuaXinCommand write as literals. Changing a value here does
		/// not change what they send.
		/// </summary>
		public const int XiuLianXiaoMoKuan = 21;
		public const int XiuLianDaoJuXMK = 20;
		public const int XiuLianXMK = 22;
		public const int XiuLianShuaXinXMK = 23;
		public const int XiuLianNetUpXMK = 24;
		public const int XiuLianShuXinNetUpXMK = 25;
		//修炼表
		public const string XiuLianBiao = "XiuLianBiao";
		//修炼道具
		public const string XiuLianDaoJu = "XiuLianDaoJu";
		//修炼
		public const string XiuLian = "XiuLian";
		//刷新
		public const string XiuLianShuaXin= "XiuLianShuaXin";
		//新开一个格子
		public const string XiuLianNetUp= "XiuLianNetUp";
	}
}

/// <summary>
/// xiul ian network.
/// </summary>
public class XiuLianNetWork
{
	/// <summary>
	/// The di zi I.
	/// </summary>
	public int diziID;
	/// <summary>
	/// The di zi we yi I.
	/// </summary>
	public long diziWeiYiID;
	/// <summary>
	/// The xiu lian I.
	/// </summary>
	public int XiuLianID;
	/// <summary>
	/// The fujia dao ju I.
	/// </summary>
	public int fujiaDaoJuID;
    /// <summary>
    /// Leaves every field at 0, including fujiaDaoJuID.
    /// </summary>
    public XiuLianNetWork()
    {

    }
	/// <summary>
	/// Initializes a new instance of the <see cref="XiuLianNetWork"/> class.
	/// </summary>
	/// <param name="diziid">Diziid.</param>
	/// <param name="diziweiyiid">Diziweiyiid.</param>
	/// <param name="xiulianid">Xiulianid.</param>
	public XiuLianNetWork (int diziid,long diziweiyiid,int xiulianid)
	{
		this.diziID = diziid;
		this.diziWeiYiID = diziweiyiid;
		this.XiuLianID = xiulianid;
        // The request always writes this field, so the three-argument form sends 0.
        this.fujiaDaoJuID = 0;
	}
    /// <summary>
    /// Initializes a new instance of the <see cref="XiuLianNetWork"/> class.
    /// </summary>
    /// <param name="diziid">Diziid.</param>
    /// <param name="diziweiyiid">Diziweiyiid.</param>
    /// <param name="xiulianid">Xiulianid.</param>
    public XiuLianNetWork(int diziid, long diziweiyiid, int xiulianid,int fujiadaojuId)
    {
        this.diziID = diziid;
        this.diziWeiYiID = diziweiyiid;
        this.XiuLianID = xiulianid;
        this.fujiaDaoJuID = fujiadaojuId;
    }
}
