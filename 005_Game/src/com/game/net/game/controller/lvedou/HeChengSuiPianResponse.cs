/*
 * Success forwards the single boolean in the reply to the raid facade as SuiPian_HeCheng; a fault
 * shows the server message and hides the loading indicator.
 */
using com.game.net;
using game.facade;
using game.util;

namespace com.game.net.game.controller.lvedou
{
	// 应答：bool 合成成功 → LveDuo_FACADE:SuiPian_HeCheng(bool)
	public class HeChengSuiPianResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			PureMVC.Patterns.Facade.GetInstance("LveDuo_FACADE").SendNotification("SuiPian_HeCheng", data.readBoolean());
		}
	}
}
