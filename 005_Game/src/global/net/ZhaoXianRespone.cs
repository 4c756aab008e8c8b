/*
 * Decodes a 招贤 reply into a new ZhaoXianClent. It reads according to the sub-module that was
 * current when this response object was built. It then sends SHOW_HIDE_LOADING false and posts the
 * result to ZhaoXian_Facade as ZhaoXianClent. readIds reads a length-prefixed id list and
 * readHuoDong reads the optional activity block; the switch branches share them. The buffer
 * carries no field tags, so every branch must read in exactly the wire order.
 */
using com.game.net;
using game.facade;
using game.util;

// 招贤的应答，按发出时的小模块（ZhaoXianFacade.CurrentXiaoMoKuai）读，填好 ZhaoXianClent → ZhaoXian_Facade:ZhaoXianClent：
// 1 全部：int n×int 榜单弟子,bool 活动开[,int 剩余天数,int m×int 活动弟子],int k×int 招贤物品,int 列表刷新倒计时,int 物品刷新倒计时（同推送 [41][6]）
// 2 倒计时：int 列表刷新倒计时,int 物品刷新倒计时
// 3 刷新列表：bool 成功[,int n×int 榜单弟子,int 列表刷新倒计时]
// 4 招贤：bool 成功[,int 物品位置,int 换上的物品id,int 弟子id,int 魂魄数]
// 5 活动榜单：bool 活动开[,int 剩余天数,int m×int 活动弟子]
public class ZhaoXianRespone : BaseResponse
{
	/// <summary>
	/// Set when the object is constructed, not when the reply arrives, so a later change to
	/// CurrentXiaoMoKuai does not change how this reply is read.
	/// </summary>
	private int xiaoMoKuai = ZhaoXianFacade.CurrentXiaoMoKuai;

	public override void onFault(IByteBuffer data)
	{
		// A failed request shows the server's error text in a system window and also clears the
		// loading state.
		NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		ZhaoXianClent clent = new ZhaoXianClent(xiaoMoKuai);
		clent.InitData();
		// A value outside 1 to 5 reads nothing and still posts the defaults left by InitData.
		switch (xiaoMoKuai)
		{
			case 1:
				readIds(data, clent.zhaoXianBangDanClent.ids);
				clent.zhaoXianBangDanClent.idsLen = clent.zhaoXianBangDanClent.ids.Count;
				readHuoDong(data, clent.huoDongBangDanClent);
				clent.zhaoXianWuPinLen = data.readInt();
				for (int i = 0; i < clent.zhaoXianWuPinLen; i++)
				{
					// The key and the second argument are the 0-based slot, so three items become
					// slots 0, 1 and 2.
					clent.zhaoXianWuPinClentDic.Add(i, new ZhaoXianWuPinClent(data.readInt(), i));
				}
				clent.zhaoXianLieBianSXDJS = data.readInt();
				clent.zhaoXianWuPinSXDJS = data.readInt();
				break;
			case 2:
				clent.zhaoXianLieBianSXDJS = data.readInt();
				clent.zhaoXianWuPinSXDJS = data.readInt();
				break;
			case 3:
				clent.isShuaxinLieBian = data.readBoolean();
				if (clent.isShuaxinLieBian)
				{
					readIds(data, clent.zhaoXianBangDanClent.ids);
					clent.zhaoXianBangDanClent.idsLen = clent.zhaoXianBangDanClent.ids.Count;
					clent.zhaoXianLieBianSXDJS = data.readInt();
				}
				break;
			case 4:
				clent.zhaoXianSucced.isSucced = data.readBoolean();
				if (clent.zhaoXianSucced.isSucced)
				{
					clent.zhaoXianSucced.tag = data.readInt();
					clent.zhaoXianSucced.wuPinId = data.readInt();
					clent.zhaoXianSucced.zhaoXianDiziId = data.readInt();
					clent.zhaoXianSucced.num = data.readInt();
				}
				break;
			case 5:
				readHuoDong(data, clent.huoDongBangDanClent);
				break;
		}
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", clent);
	}

	private void readIds(IByteBuffer data, System.Collections.Generic.List<int> ids)
	{
		int len = data.readInt();
		for (int i = 0; i < len; i++)
		{
			ids.Add(data.readInt());
		}
	}

	/// <summary>
	/// When the activity is closed, the remaining days and ids are not on the wire, so nothing more
	/// is read.
	/// </summary>
	private void readHuoDong(IByteBuffer data, ZhaoXianClent.HuoDongBangDan huoDong)
	{
		huoDong.isHuoDongOpen = data.readBoolean();
		if (huoDong.isHuoDongOpen)
		{
			huoDong.daojishiTianshu = data.readInt();
			readIds(data, huoDong.ids);
			huoDong.idsLen = huoDong.ids.Count;
		}
	}
}
