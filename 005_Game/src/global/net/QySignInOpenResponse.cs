/*
 * Parses the reply with SignInInfo.bytesRead, the full layout that includes the signed-in player
 * list, and posts it with the construction-time type as QIYU_FRUSH after hiding the loading
 * indicator; faults show the server's message.
 */
using com.game.net;
using game.facade;
using game.util;

// 奇遇签到打开 [25][10] 的应答：SignInInfo.bytesRead（bool 今天已签,short 已签天数,short 需签天数,short×4 奖励,byte n×(UTF 名字,byte vip,byte 第几天),int m×(int 物品id,int 数量)） → POP:QIYU_FRUSH{type,data: SignInInfo}
public class QySignInOpenResponse : BaseResponse
{
	private QySignInType _type;

	public QySignInOpenResponse(QySignInType type)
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
		// Using bytesRead2 here would leave the player list unread.
		info.bytesRead(data);
		Dictionary d = new Dictionary();
		d["type"] = _type;
		d["data"] = info;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
