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
				PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("GET_BOSS", d);
				return;
			case QyBuBaiType.Attack:
				readBattle(data, BattleType.BuBai);
				return;
			case QyBuBaiType.Open:
				QyBuBaiInfo info = new QyBuBaiInfo();
				info.bytesRead(data);
				d["data"] = info;
				break;
			case QyBuBaiType.PaiHangBang:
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
				d["shanghai"] = data.readInt();
				QyStateChanged state = new QyStateChanged();
				state.bytesRead(data);
				d["data"] = state;
				break;
		}
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}

	//战斗（同 StartBattleResponse）：UTF 左方,byte n×StartBattleData,UTF 右方,byte m×StartBattleData,{byte 回合,byte k×BattleData} 到回合 -1,
	//bool 胜,byte 星,int 经验,bool 升级,int 弟子经验,int 银两,byte c×(int 弟子id,long),byte a×(byte 类型,int id[,类型 7 时 EquipVO2]),int 额外银两
	private void readBattle(IByteBuffer data, BattleType battleType)
	{
		StartBattleInfo info = new StartBattleInfo();
		info.leftName = data.readUTF();
		info.leftList = readSide(data);
		info.rightName = data.readUTF();
		info.rightList = readSide(data);
		info.battleTurnStack = new ArrayList();
		for (int turn = data.readByte(); turn != -1; turn = data.readByte())
		{
			BattleTurnData turnData = new BattleTurnData();
			turnData.turnNum = turn;
			int len = data.readByte();
			for (int i = 0; i < len; i++)
			{
				BattleData bd = new BattleData();
				bd.read(data);
				turnData.turnList.Add(bd);
			}
			info.battleTurnStack.Add(turnData);
		}
		info.isWin = data.readBoolean();
		info.starLv = data.readByte();
		info.exp = data.readInt();
		info.isLv = data.readBoolean();
		info.diZiExp = data.readInt();
		info.money = data.readInt();
		info.diZiLv = new Dictionary<long, string>();
		int lvCount = data.readByte();
		for (int i = 0; i < lvCount; i++)
		{
			info.diZiLv.Add(data.readInt(), "");
			data.readLong();
		}
		info.award = new AwardItem[data.readByte()];
		for (int i = 0; i < info.award.Length; i++)
		{
			AwardItem award = new AwardItem();
			award.type = data.readByte();
			award.id = data.readInt();
			if (award.type == 7)
			{
				award.equip = new EquipVO2();
				award.equip.bytesRead(data);
			}
			info.award[i] = award;
		}
		info.ewaiMoney = data.readInt();
		info.battleType = battleType;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, info);
	}

	private ArrayList readSide(IByteBuffer data)
	{
		ArrayList list = new ArrayList();
		int len = data.readByte();
		for (int i = 0; i < len; i++)
		{
			StartBattleData sbd = new StartBattleData();
			sbd.read(data);
			list.Add(sbd);
		}
		return list;
	}
}
