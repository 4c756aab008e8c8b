/*
 * Shared by every arena request; only the fault path is defined here, showing the server's message
 * and hiding the loading indicator.
 */
using com.game.net;
using game.facade;
using game.util;

namespace com.game.net.game.controller.lunjian
{
	/// <summary>
	/// 论剑请求的应答：[0][requestId][short 200] 无内容，数据随后由推送 [12][sub] 交给 LunJianServer；失败时提示。
	/// </summary>
	public class LunJianResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}
	}
}
