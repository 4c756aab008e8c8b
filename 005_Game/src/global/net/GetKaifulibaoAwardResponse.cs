/*
 * A fault shows the server's message and hides the loading indicator; success hides it too and
 * passes the date on only when the flag is true, and otherwise does nothing more.
 */
using com.game.net;
using game.facade;
using game.util;

// 应答：int 日期,bool 领取成功 → 成功时 Kaifulibao_Facade:GET_KAIFULIBAOAWARD(日期)
public class GetKaifulibaoAwardResponse : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		int date = data.readInt();
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		if (data.readBoolean())
		{
			PureMVC.Patterns.Facade.GetInstance("Kaifulibao_Facade").SendNotification("GET_KAIFULIBAOAWARD", date);
		}
	}
}
