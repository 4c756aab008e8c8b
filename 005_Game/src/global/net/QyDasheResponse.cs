/*
 * Hides the loading indicator, then branches on _type: JoinTheBattle hands the buffer to
 * QyBattleReader and returns, and every other type is parsed as QyDasheInfo and posted as
 * QIYU_FRUSH with type and data.
 */
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.vo.guanQia;
using game.util;

// 大蛇的应答：打开 [45][1] 与刷新 [45][3] 读 QyDasheInfo（byte 可进次数,byte 免费刷新,int 刷新花费,byte n×(int 副本id,bool 开[,byte k×int 奖励])）→ POP:QIYU_FRUSH{type,data}；
// 进副本 [45][2] 读战斗 → NET:START_BATTLE（BattleType.dashe）
public class QyDasheResponse : BaseResponse
{
	private QyDasheType _type;

	public QyDasheResponse(QyDasheType type)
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
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		if (_type == QyDasheType.JoinTheBattle)
		{
			QyBattleReader.read(data, BattleType.dashe);
			return;
		}
		// Any type other than JoinTheBattle takes this path, so a new type whose reply has another
		// layout needs its own branch before this point.
		QyDasheInfo info = new QyDasheInfo();
		info.bytesRead(data);
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = _type;
		d["data"] = info;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
