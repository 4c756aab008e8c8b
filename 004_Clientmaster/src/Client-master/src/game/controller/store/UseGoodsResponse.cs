/*
 * Reports the result of using the item whose id it holds, on facade "13". A fault shows the
 * server's message and forwards it as BAG_USE_LOSE. Success reads nothing and sends
 * BAG_USE_SUCCEED with the id.
 */
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

namespace com.game.net.game.controller.goods
{
	public class UseGoodsResponse : BaseResponse
	{
		private int goodsId;
		
		public UseGoodsResponse(int goodsId)
		{
			this.goodsId = goodsId;
		}
		
		public override void onFault(IByteBuffer data)
		{
			Log.LogError("购买失败" + goodsId);
			
			LanguageData da = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(da);
			
			Facade.GetInstance("13").SendNotification("BAG_USE_LOSE", da);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Log.LogError("购买成功" + goodsId);

			Facade.GetInstance("13").SendNotification("BAG_USE_SUCCEED",goodsId);
		}
	}
}
