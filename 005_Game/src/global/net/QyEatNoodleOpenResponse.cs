/*
 * Reads a byte-counted list of slot and state bytes into a map, hides the loading indicator, then
 * posts the map with the construction-time type as QIYU_FRUSH.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.util;

// 奇遇吃面打开 [25][8] 的应答：byte n×(byte 时段 1 正午|2 黄昏,byte 状态 0 未到|1 上桌|2 已吃|3 已过) → POP:QIYU_FRUSH{type,data: 时段→状态}
public class QyEatNoodleOpenResponse : BaseResponse
{
	private QyEatNoodleType _type;

	public QyEatNoodleOpenResponse(QyEatNoodleType type)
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
			int index = data.readByte();
			// The indexer overwrites, so a repeated slot keeps its last state instead of throwing;
			// for example, pairs (1,2) and (1,3) leave {1:3}.
			states[index] = data.readByte();
		}
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = _type;
		d["data"] = states;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
