/*
 * Decodes the player's arena state: index, honor, match totals, level and experience bounds,
 * reward and rank-period fields, then two byte-counted player lists read through readPlayer. Each
 * list entry is a PlayerInfo with its own experience ratio and a position-to-disciple map. Every
 * value is taken by position from the same buffer, so the read order must match the server layout
 * field by field.
 */
using System.Collections.Generic;
using game.log;
using game.model;
using game.model.vo;

namespace com.game.common.game.model.vo.lunjian
{
	public class LunJianInfoVO : IEntity
	{    
        public int index;             
		public int  honor; //当前荣誉
        public int  level; //当前等级
        public int  exp; // 当前等级经验
        public int nowLvlExp;// 等级开始经验
        public int  nextLvlExp; // 等级结束经验
        public float expScale;//当前经验百分比系数
		public int  award_honor; // 胜利获取荣誉
		public int rankCount;//轮剑排名期数
		public int rankLimCount;//轮剑排行可显示期数
		
		public int totalMatch;//总挑战次数
		public int winMatch;//总胜利次数
		
		public bool isHasGetLJAward;//本期是否领取了轮剑排行奖励
		public int LjAwardRank;//获取到轮剑排行期数的排名

		public List<PlayerInfo> playerList;
		public List<PlayerInfo> topTenList;

		public void bytesRead(com.game.net.IByteBuffer data)
		{
            index = data.readInt();
			honor = data.readInt();

            totalMatch = data.readInt();
            winMatch = data.readInt();

            level = data.readInt();
            exp = data.readInt();
            nowLvlExp = data.readInt();
            nextLvlExp = data.readInt();
            // expScale is the fraction of the current level completed. With exp 150, nowLvlExp 100
            // and nextLvlExp 300 it is 50 / 200 = 0.25. The division is done in float, so equal
            // bounds give infinity or NaN instead of an exception.
            expScale = System.Convert.ToSingle(System.Convert.ToSingle(exp - nowLvlExp) / System.Convert.ToSingle(nextLvlExp - nowLvlExp));

            award_honor = data.readInt();
			rankCount =  data.readInt();
			rankLimCount = data.readInt();
			isHasGetLJAward = data.readBoolean ();
			LjAwardRank = data.readInt();
            // Both lists are created fresh on every read, so a second call replaces the earlier
            // players rather than appending to them.
            playerList = new List<PlayerInfo>();
			int playerNum = data.readByte();
			Log.log("playerList--------" + playerNum);
			for (int i = 0; i < playerNum; i++)
			{
				readPlayer(playerList, data);
            }


			topTenList = new List<PlayerInfo> ();
			int playerNum2 = data.readByte();
			for (int i = 0; i < playerNum2; i++)
			{
				readPlayer(topTenList, data);
			}



        }

        /// <summary>
        /// Consumes one player record and appends it to the given list. playerList and topTenList
        /// share this layout.
        /// </summary>
        private void readPlayer(List<PlayerInfo> list, com.game.net.IByteBuffer data)
        {
            PlayerInfo player = new PlayerInfo();
            player.playerId = data.readInt();
			Log.log("player.playerId = " + player.playerId);
            player.playerName = data.readUTF();
			Log.log("player.playerName = " + player.playerName);
            player.showId = data.readUTF();
			Log.log("player.showId = " + player.showId);
            player.level = data.readInt();
			Log.log("player.level = " + player.level);
            player.exp = data.readInt();
			Log.log("player.exp = " + player.exp);
            player.nowLvlExp = data.readInt();
			Log.log("player.nowLvlExp = " + player.nowLvlExp);
            player.nextLvlExp = data.readInt();
			Log.log("player.nextLvlExp = " + player.nextLvlExp);
            // The same ratio as expScale above, computed for each player from the bounds just
            // read. Equal bounds again give a non-finite value.
            player.expScale = System.Convert.ToSingle(System.Convert.ToSingle(player.exp - player.nowLvlExp) / System.Convert.ToSingle(player.nextLvlExp - player.nowLvlExp));

            player.totalMatch = data.readInt();
			Log.log("player.totalMatch = " + player.totalMatch);
            player.winMatch = data.readInt();
			Log.log("player.winMatch = " + player.winMatch);
            player.zhenFaId = data.readInt();
			Log.log("player.zhenFaId = " + player.zhenFaId);
			player.zhenFaOnlyId = data.readLong();
			Log.log("player.zhenFaOnlyId = " + player.zhenFaOnlyId);
            player.zhenFaLvl = data.readShort();
			Log.log("player.zhenFaLvl = " + player.zhenFaLvl);
            //shenjia
            player.shenjia = data.readInt();

            // Each slot is an int disciple id followed by a byte position. locDic maps position to
            // disciple id, and a repeated position makes Dictionary.Add throw.
            int zhanWei = data.readByte();
			Log.log("zhanWei = " + zhanWei);
            for (int j = 0; j < zhanWei; j++)
            {
                int diziId = data.readInt();
				Log.log("diziId = " + diziId);
                int x = data.readByte();
				Log.log("x = " + x);
                player.locDic.Add(x, diziId);
            }

            list.Add(player);
        }

		
		public void bytesWrite(com.game.net.IByteBuffer data)
		{		
			
		}
		
	}

	/// <summary>
	/// Holds one decoded player. readPlayer fills every field except isHero.
	/// </summary>
	public class PlayerInfo
	{
        public bool isHero;

        public int shenjia;

        public string showId;

		public int playerId;

		public string playerName;
		
		public int level;

		public int exp;

        public int nowLvlExp;

        public int nextLvlExp;

        public float expScale;

		public int totalMatch;//总挑战次数

		public int winMatch;//总胜利次数
		
		public int zhenFaId;
		
		public long zhenFaOnlyId;
		
		public int zhenFaLvl;
		
		public Dictionary<int,int> locDic = new Dictionary<int, int>();

	}

}
