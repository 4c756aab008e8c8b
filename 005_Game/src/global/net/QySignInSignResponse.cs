/*
 * Shares the open handler's flow and differs only in the parse call; a fault shows the server's
 * message and hides the loading indicator.
 */
using com.game.net;
using game.facade;
using game.util;

// 奇遇签到 [25][4 byte 第几天] 的应答：SignInInfo.bytesRead2（同打开，但没有签到玩家列表） → POP:QIYU_FRUSH{type,data: SignInInfo}
public class QySignInSignResponse : BaseResponse
{
	private QySignInType _type;

	public QySignInSignResponse(QySignInType type)
	{
		_type = type;
	}

	public override void onFault(IByteBuffer data)
	{
		NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		SignInInfo info = new SignInInfo();
		// bytesRead here would try to read a player list that this reply does not carry, and would
		// misalign the buffer.
		info.bytesRead2(data);
		Dictionary d = new Dictionary();
		d["type"] = _type;
		d["data"] = info;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
