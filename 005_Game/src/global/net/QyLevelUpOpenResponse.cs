/*
 * Reads a byte-counted list of pairs, each a short level and a byte state, into a map keyed by
 * level, then hides the loading indicator and posts the map as QIYU_FRUSH.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.util;

// 奇遇升级奖励打开 [25][9] 的应答：byte n×(short 等级,byte 状态 2 已领) → POP:QIYU_FRUSH{type,data: 等级→状态}
public class QyLevelUpOpenResponse : BaseResponse
{
	private QyLevelUpType _type;

	public QyLevelUpOpenResponse(QyLevelUpType type)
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
		Dictionary<int, int> states = new Dictionary<int, int>();
		int len = data.readByte();
		for (int i = 0; i < len; i++)
		{
			int lv = data.readShort();
			// Assigning by index lets a later entry for the same level replace an earlier one;
			// levels missing from the reply are simply absent from the map.
			states[lv] = data.readByte();
		}
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = _type;
		d["data"] = states;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
