/*
 * Parses a reply by the _type fixed at construction and hides the loading indicator first for
 * every type. It then routes the reply: GetBoss posts GET_BOSS and Attack hands the buffer to
 * QyBattleReader, both returning early, while every other type falls through to a QIYU_FRUSH post.
 */
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.vo.guanQia;
using game.util;

// 不败神话的应答，按请求的类型读：
// [46][1] 布拜 boss：int id,bool 开启,int 结束时间 → POP:GET_BOSS{id,isOpen,time}（同推送 [46][11]）
// [46][2] 打开：QyBuBaiInfo → QIYU_FRUSH{Init}；[46][3] 攻击：战斗 → NET:START_BATTLE（BattleType.BuBai）
// [46][4] 立即重生、[46][5 byte] 鼓舞：无内容 → QIYU_FRUSH{HandleResurgence|HandleEncourage}（按钮状态随推送 [46][7]）
// [46][9] 排行榜、[46][13] 当前排行：byte n×QyBubaiPaihang → QIYU_FRUSH{RankData|BroadEnAndReInfo,data}
// [46][10] 进战场：int 伤害,QyStateChanged → QIYU_FRUSH{EnterScene,shanghai,data}
public class QyBuBaiResponse : BaseResponse
{
	private QyBuBaiType _type;

	public QyBuBaiResponse(QyBuBaiType type)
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
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = _type;
		switch (_type)
		{
			case QyBuBaiType.GetBoss:
				d["id"] = data.readInt();
				d["isOpen"] = data.readBoolean();
				d["time"] = data.readInt();
				// Returns here so that this reply never also reaches QIYU_FRUSH.
				PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("GET_BOSS", d);
				return;
			case QyBuBaiType.Attack:
				QyBattleReader.read(data, BattleType.BuBai);
				return;
			case QyBuBaiType.Open:
				QyBuBaiInfo info = new QyBuBaiInfo();
				info.bytesRead(data);
				d["data"] = info;
				break;
			case QyBuBaiType.PaiHangBang:
			// Both ranking types share one layout, so they share this parse.
			case QyBuBaiType.GetPaihang:
				List<QyBubaiPaihang> paihang = new List<QyBubaiPaihang>();
				int len = data.readByte();
				for (int i = 0; i < len; i++)
				{
					QyBubaiPaihang vo = new QyBubaiPaihang();
					vo.bytesRead(data);
					paihang.Add(vo);
				}
				d["data"] = paihang;
				break;
			case QyBuBaiType.BossScene:
				// The damage int comes before the state block on the wire, so it must be read
				// first.
				d["shanghai"] = data.readInt();
				QyStateChanged state = new QyStateChanged();
				state.bytesRead(data);
				d["data"] = state;
				break;
		}
		// Types with no case here add no data, so listeners get only the type key.
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
