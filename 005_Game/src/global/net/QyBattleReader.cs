/*
 * Decodes a battle reply into a StartBattleInfo in strict wire order and posts it as START_BATTLE
 * on the network facade with the caller's BattleType; readSide parses both teams the same way, and
 * reordering any read would shift every later field.
 */
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.vo.guanQia;

// 奇遇里的战斗应答（大蛇、不败神话）共用的读法，读完交给 NET:START_BATTLE。
public static class QyBattleReader
{
	//战斗（同 StartBattleResponse）：UTF 左方,byte n×StartBattleData,UTF 右方,byte m×StartBattleData,{byte 回合,byte k×BattleData} 到回合 -1,
	//bool 胜,byte 星,int 经验,bool 升级,int 弟子经验,int 银两,byte c×(int 弟子id,long),byte a×(byte 类型,int id[,类型 7 时 EquipVO2]),int 额外银两
	public static void read(IByteBuffer data, BattleType battleType)
	{
		StartBattleInfo info = new StartBattleInfo();
		info.leftName = data.readUTF();
		info.leftList = readSide(data);
		info.rightName = data.readUTF();
		info.rightList = readSide(data);
		info.battleTurnStack = new ArrayList();
		// The turn loop stops when readByte yields -1, so the sentinel must come back as a signed
		// value; each turn holds its own count of BattleData entries.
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
			// The int id is widened to a long key with an empty string value, and the long that
			// follows is read only to keep the buffer position aligned; a repeated id makes Add
			// throw.
			info.diZiLv.Add(data.readInt(), "");
			data.readLong();
		}
		info.award = new AwardItem[data.readByte()];
		for (int i = 0; i < info.award.Length; i++)
		{
			AwardItem award = new AwardItem();
			award.type = data.readByte();
			award.id = data.readInt();
			// Only type 7 carries an EquipVO2 after the id; for example, entries of types 1 and 7
			// read byte and int, then byte, int and equipment.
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

	private static ArrayList readSide(IByteBuffer data)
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
