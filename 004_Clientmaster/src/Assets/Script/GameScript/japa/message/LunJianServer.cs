/*
 * Decodes the server messages of the ranking-challenge feature and its related reward and refresh
 * pushes. processMessage reads a sub-code byte, decodes that sub-message's fields in the order
 * they arrive, and posts the result to LUNJIAN_FACADE under a notification name chosen per case.
 * Sub-codes 3 and 8 go through battleData instead, which rebuilds a whole fight replay and starts
 * it through the net facade. readPlayer decodes the same player layout that sub-code 4 also
 * decodes inline. A sub-code with no case is only logged.
 */
using System.Collections;

using com.game.net;

using System.Collections.Generic;
using PureMVC.Patterns;


using game.log;
using game.facade;
using game.facade.app;
using game.util;

using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using game.model.vo.guanQia;

using com.game.common.game.model.vo.lunjian;
using com.game.common.game.model.vo;

/// <summary>
/// One reward line of the sub-code 7 list, filled from an int condition, a byte state and an int
/// left count, read in that order.
/// </summary>
public class ZhengBaAward
{
	public int condition;
	public int state;
	public int left;
}

namespace com.game.net.game.model.service.lunjian
{
	public class LunJianServer : IService
	{
		//做核心跟新
		private const int LUNJIAN_INIT = 1;
		//服务器返回排名咧表数据
		private const int PAIMING_INIT = 2;
		//服务器返回排名挑战数据
		private const int TIAOZHAN_INIT = 3;
		//有玩家跟新姿势
		private const int UPDATE_PLAYER = 4;
		//吧战场战报添加到对战列表中 -A
		private const int ZHANBAO_INIT = 8;

		//领取轮剑挑战结算奖励
		private const int AWARD_BACK = 9;
		
		//地字
		private const int DIZI_INFO = 6;

		//争霸
		private const int ZHENG_BA = 7;

		private const int REFRESH_HONOR = 10;

		private const int REFRESH_LUNJIAN_COUNT = 11;
		
		public void processMessage(IByteBuffer data)
		{
			// The first byte picks the case, and every case then consumes its fields in wire
			// order, so a read out of order shifts every later value.
			int ibyte = data.readByte();
			
			Log.log("LunJianServer====================== id: " + ibyte);
			
			switch (ibyte)
			{
				case LUNJIAN_INIT :
				{
					Log.log (" update inited players");
					LunJianInfoVO info = new LunJianInfoVO ();
					info.bytesRead (data);
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("UPDATE_PLAYER", info);
					break;
				}
				case PAIMING_INIT :
				{
					LunJianPaiMingVO listVO = new LunJianPaiMingVO();
					listVO.bytesRead(data);
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("SET_PAIMING_DATA", listVO);	// 返回服务端排名数据
					break;
				}
				case TIAOZHAN_INIT :
				{
					//战斗
					battleData(data, BattleType.LUN_JIAN_TIAO_ZHAN);
					break;
				}
				case UPDATE_PLAYER :
				{
					//跟新排名列表玩家
					List<PlayerInfo> list = new List<PlayerInfo>();
					int length = data.readByte();
					for (int i = 0; i < length; i ++)
					{
						PlayerInfo info = new PlayerInfo ();
						info.playerId = data.readInt();
						info.playerName = data.readUTF();
						info.showId = data.readUTF();
						info.level = data.readInt();
						info.exp = data.readInt();
						info.nowLvlExp = data.readInt();
						info.nextLvlExp = data.readInt();
						info.expScale = (info.exp - info.nowLvlExp) / (info.nextLvlExp - info.nowLvlExp);
						
						info.totalMatch = data.readInt();
						info.winMatch = data.readInt();
						info.zhenFaId = data.readInt();
						info.zhenFaOnlyId = data.readLong();
						info.zhenFaLvl = data.readShort();
						
						info.shenjia = data.readInt();

						int locCount = data.readByte();
						for (int locI = 0; locI < locCount; locI ++)
						{
							int heroId = data.readInt();
							int locKey = data.readByte();
							
							// Each location entry arrives as hero id then location key, and is
							// stored keyed by the location.
							info.locDic.Add(locKey, heroId);
						}
						
						list.Add(info);
					}
					
					// A second player list follows in the same layout and is read through
					// readPlayer into topList.
					List<PlayerInfo> topList = new List<PlayerInfo>();
					length = data.readByte();
					for (int j = 0; j < length; j ++)
					{
						readPlayer(topList, data);
					}
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("UPDATE_PLAYER", list);
					break;
				}
				case ZHANBAO_INIT :
				{
					// A false flag ends the message: no replay data follows, so nothing is posted.
					bool isHasZhanBao = data.readBoolean ();		// 已经取回战斗的结果
					if (isHasZhanBao)
					{
						//战报
						battleData(data, BattleType.LUN_JIAN_ZHAN_BAO);
					}
					break;
				}
				
				case AWARD_BACK :
				{
					bool isHasGetAward = data.readBoolean ();
					int honour = data.readInt ();
					
					Log.log("isHasGetLJAward====================== " + isHasGetAward + "         " + honour);
					
					// Posted as a two-item ArrayList in read order: index 0 holds the flag and
					// index 1 the honour.
					ArrayList list = new ArrayList();
					list.Add(isHasGetAward);
					list.Add(honour);
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("AWARD_BACK", list);
					break;
				}
				
				case DIZI_INFO :
				{
					// The existence flag is read to advance the buffer, and the hero list is
					// decoded whatever its value.
					bool exist = data.readBoolean ();
					
					int length = data.readByte ();
					ArrayList list = new ArrayList();
					
					for (int i = 0; i < length; i ++)
					{
						HeroPlayerInfoVO hvo = new HeroPlayerInfoVO();
						hvo.bytesReadForOtherHero(data);
						
						list.Add(hvo);
					}
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("VIEW_DIZI_INFO", list);
					break;
				}
					
				case REFRESH_HONOR :
				{
					// Posted as index 0 honour and index 1 rank.
					int honour = data.readInt ();
					int rank = data.readInt ();
					
					ArrayList list = new ArrayList();
					list.Add(honour);
					list.Add(rank);
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("REFRESH_HONOR", list);
					break;
				}

				case REFRESH_LUNJIAN_COUNT :
				{
					int count = data.readInt ();
					int coin = data.readInt ();
					
					ArrayList list = new ArrayList();
					list.Add(count);
					list.Add(coin);
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("REFRESH_LUNJIAN_COUNT", list);
					break;
				}
					
				case ZHENG_BA :
				{
					int count = data.readByte ();
					Log.log ("返回争霸排名咧表A   " + count);
					// Reward lines are grouped by rank byte, and a repeated rank appends to its
					// existing list instead of replacing it. For example, ranks 1, 2, 1 with two
					// lines each give key 1 with four lines and key 2 with two.
					Dictionary<int, ArrayList> all = new Dictionary<int, ArrayList>();
					
					for (int i = 0; i < count; i ++)
					{
						int rank = data.readByte ();
						if (!all.ContainsKey (rank))
							all.Add (rank, new ArrayList ());
						
						ArrayList list = all [rank];
						
						int length = data.readByte ();
						for (int j = 0 ; j < length ; j ++)
						{
							ZhengBaAward server = new ZhengBaAward ();
							server.condition = data.readInt ();
							server.state = data.readByte ();
							server.left = data.readInt ();

							list.Add (server);
						}
					}
					
					Facade.GetInstance("LUNJIAN_FACADE").SendNotification("REFRESH_LUNJIAN_ZHENGBA", all);
					break;
				}
			}
		}
		/// <summary>
		/// Decodes one player in the same field order as the inline loop of sub-code 4 and appends
		/// it to the given list, so both must change together if the layout changes.
		/// </summary>
		private void readPlayer (List<PlayerInfo> list, IByteBuffer data)
		{
			PlayerInfo info = new PlayerInfo ();
			info.playerId = data.readInt();
			info.playerName = data.readUTF();
			info.showId = data.readUTF();
			info.level = data.readInt();
			info.exp = data.readInt();
			info.nowLvlExp = data.readInt();
			info.nextLvlExp = data.readInt();
			info.expScale = (info.exp - info.nowLvlExp) / (info.nextLvlExp - info.nowLvlExp);
			
			info.totalMatch = data.readInt();
			info.winMatch = data.readInt();
			info.zhenFaId = data.readInt();
			info.zhenFaOnlyId = data.readLong();
			info.zhenFaLvl = data.readShort();
			
			info.shenjia = data.readInt();

			int locCount = data.readByte();
			for (int locI = 0; locI < locCount; locI ++)
			{
				int heroId = data.readInt();
				int locKey = data.readByte();
				info.locDic.Add(locKey, heroId);
			}
				
			list.Add(info);
		}
		
		/// <summary>
		/// Rebuilds a fight replay in this order: left side name and units, right side name and
		/// units, numbered turns, outcome and star level, and then the reward block for challenge
		/// fights only. The finished StartBattleInfo is posted as START_BATTLE on the net facade,
		/// so the fight starts from here and not from the lunjian facade.
		/// </summary>
		public void battleData(IByteBuffer data, BattleType bLv)
		{
			ArrayList leftList = new ArrayList();
			ArrayList rightList = new ArrayList();
			
			string leftN = data.readUTF();
			
			for (int i = 0, length = data.readByte(); i < length; i ++)
			{
				StartBattleData sdata = new StartBattleData();
				sdata.read(data);
				leftList.Add(sdata);
			}
			
			string rightN = data.readUTF();
			
			for (int i = 0, length = data.readByte(); i < length; i ++)
			{
				StartBattleData sdata = new StartBattleData();
				sdata.read(data);
				rightList.Add(sdata);
			}
			
			ArrayList battleTurnStack = new ArrayList();
			
			// Each turn arrives as a turn number followed by a byte count of actions, and a turn
			// number of -1 ends the list. For example, 1, two actions, 2, one action, -1 gives two
			// turns.
			int turnNum = data.readByte();
			while (turnNum != -1)
			{
				BattleTurnData turnData = new BattleTurnData();
				turnData.turnNum = turnNum;
				
				for (int i = 0, length = data.readByte(); i < length; i ++)
				{
					BattleData bdata = new BattleData();
					bdata.read (data);
					turnData.turnList.Add(bdata);
				}
				
				battleTurnStack.Add(turnData);
				
				turnNum = data.readByte();
			}
			
			StartBattleInfo bInfo = new StartBattleInfo();
			bInfo.gqData = null;
			bInfo.leftName = leftN;
			bInfo.rightName = rightN;
			bInfo.leftList = leftList;
			bInfo.rightList = rightList;
			bInfo.battleTurnStack = battleTurnStack;
			
			bool isWin = data.readBoolean ();
			bInfo.isWin = isWin;
			
			bInfo.starLv = data.readByte();
			
			bInfo.battleType = bLv;
			
			// Only challenge fights carry this reward tail. Replay fights from sub-code 8 end
			// after the star level, so the tail must not be read for them.
			if (bLv == BattleType.LUN_JIAN_TIAO_ZHAN)
			{
				bInfo.exp = data.readInt ();			// 经验加成
				bInfo.isLv = data.readBoolean ();		// 等级是否满足
				bInfo.diZiExp = data.readInt ();		// 地字经验加成
				bInfo.money = data.readInt ();			// 金钱加成
				
				int diZiCount = data.readByte ();
				bInfo.diZiLv = new Dictionary<long, string>();
				
				// Each entry is an int id and a long. The id becomes a key with an empty string
				// value and the long is only logged, but it must still be read to keep later
				// fields aligned. Add throws if an id repeats.
				for (int i = 0; i < diZiCount; i ++)
				{
					bInfo.diZiLv.Add (data.readInt (), "");
					long lLvl = data.readLong ();
					
					Log.log (i + "   " + lLvl);
				}
				
				int awardCount = data.readByte();
				
				bInfo.award = new AwardItem[awardCount];
				
				for (int i = 0; i < awardCount; i ++)
				{
					AwardItem award = new AwardItem();
					award.type = data.readByte();
					award.id = data.readInt();
					
					// Award type 7 is followed by a full equipment record, and every other type
					// ends after its id.
					if (award.type == 7)
					{
						EquipVO2 equip = new EquipVO2();
						equip.bytesRead(data);
						award.equip = equip;
					}
					
					bInfo.award[i] = award;
				}
			}
			
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, bInfo);
		}
	}
}
