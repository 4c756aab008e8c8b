/*
 * Delegates parsing to QyProtectInfo.bytesRead, wraps the result with the construction-time type
 * in a game.util.Dictionary, hides the loading indicator and posts QIYU_FRUSH; a fault instead
 * shows the server's message.
 */
using com.game.common.game.model.vo.qiyu;
using com.game.net;
using game.facade;
using game.util;

// 奇遇保护打开 [31][1] 的应答：QyProtectInfo（byte 状态,byte 驱赶次数,int 物品1,int 数量1,int 物品2,int 数量2）→ POP:QIYU_FRUSH{type,data}
public class QyProtectOpenResponse : BaseResponse
{
	private QyProtectType _type;

	public QyProtectOpenResponse(QyProtectType type)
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
		QyProtectInfo info = new QyProtectInfo();
		info.bytesRead(data);
		Dictionary d = new Dictionary();
		d["type"] = _type;
		d["data"] = info;
		// The loading indicator is hidden before the refresh, so listeners run with it already
		// gone.
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
