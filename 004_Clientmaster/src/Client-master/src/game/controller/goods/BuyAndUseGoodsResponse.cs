/*
 * Handles the reply to a buy-and-use request for the item id captured at construction. A fault
 * shows the server's language message and forwards it to facade "13" as BAG_USE_LOSE.
 */
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

namespace com.game.net.game.controller.goods
{
	public class BuyAndUseGoodsResponse : BaseResponse
	{
		private int goodsId;
		
		public BuyAndUseGoodsResponse(int goodsId)
		{
			this.goodsId = goodsId;
		}
		
		public override void onFault(IByteBuffer data)
		{
			Log.LogError("购买并且使用失败" + goodsId);
			
			LanguageData da = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(da);
			
			Facade.GetInstance("13").SendNotification("BAG_USE_LOSE", da);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Log.LogError("购买并且使用成功" + goodsId);
			
			bool isSuccessful = data.readBoolean();
			
			DebugForGame.Log("使用物品返回======================>");
			// Only a true flag sends BAG_BUY_AND_USER_SUCCEED with the id; a false flag sends no
			// notification at all.
			if (isSuccessful)
			{
				Facade.GetInstance("13").SendNotification("BAG_BUY_AND_USER_SUCCEED", goodsId);
			}
		}
	}
}
