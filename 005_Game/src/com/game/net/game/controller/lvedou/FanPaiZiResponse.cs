/*
 * Success carries no fields and only tells the raid facade FanPaiZi; a fault shows the server
 * message and hides the loading indicator.
 */
using com.game.net;
using game.facade;
using game.util;

namespace com.game.net.game.controller.lvedou
{
	// 应答：无内容（奖励随物品推送 [16][4] 到）→ LveDuo_FACADE:FanPaiZi
	public class FanPaiZiResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			PureMVC.Patterns.Facade.GetInstance("LveDuo_FACADE").SendNotification("FanPaiZi");
		}
	}
}
