/*
 * Decodes a major stage's sub-level data from the network. Each entry in a dictionary keyed by a
 * type byte holds a BigLevelTypeInfoVO, which in turn reads its own SmallLevelInfoVO array.
 * bytesRead_special reads the same prefix and then appends a per-difficulty star and claim table.
 * AwardItem and difficultyToAward are plain holders.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;
using com.game.common.game.model.vo.equip;

namespace game.model.vo.guanQia
{
    /// <summary>
    /// Reward entry; num defaults to 1 when it is never set.
    /// </summary>
    public class AwardItem
    {
        public int type;//0道具，1武学 2装备
        public int id;//
        public EquipVO2 equip;
        public int num = 1;
    }
    /// <summary>
    /// id and slvList are filled by either read method. DifficultyToAwards is filled only by
    /// bytesRead_special and stays null after a plain bytesRead.
    /// </summary>
    public class BigLevelInfoVO : IEntity
    { 
        public int id;
        public Dictionary<int, BigLevelTypeInfoVO> slvList;

        public Dictionary<int, difficultyToAward> DifficultyToAwards; //关卡难度和领取奖励关系

        public void bytesRead(IByteBuffer data)
        {
            this.id = data.readInt();
            // Count of type entries that follow. For example, 2 means two type bytes, each
            // followed by a full BigLevelTypeInfoVO body.
            int len = data.readByte();
            slvList = new Dictionary<int, BigLevelTypeInfoVO>();
            for (int i = 0; i < len; i++)
            {
                int type = data.readByte();
                BigLevelTypeInfoVO sLvInfo = new BigLevelTypeInfoVO();
                // The child's bytesRead does not consume the type, so the type read just above is
                // assigned after it. A repeated type overwrites the earlier entry through the
                // indexer.
                sLvInfo.bytesRead(data);
                sLvInfo.type = type;
                slvList[type] = sLvInfo;
            }
        }

        /// <summary>
        /// Reads the same stage and type prefix as bytesRead, then a byte count of difficulty
        /// records, each four bytes: level, current stars, max stars and claim flag.
        /// </summary>
        public void bytesRead_special(IByteBuffer data)
        {
            this.id = data.readInt();
            int len = data.readByte();
            slvList = new Dictionary<int, BigLevelTypeInfoVO>();
            for (int i = 0; i < len; i++)
            {
                int type = data.readByte();
                BigLevelTypeInfoVO sLvInfo = new BigLevelTypeInfoVO();
                sLvInfo.bytesRead(data);
                sLvInfo.type = type;
                slvList[type] = sLvInfo;
            }

            DifficultyToAwards = new Dictionary<int, difficultyToAward>();
            int DifficultyCount = data.readByte();
            for (int i = 0; i < DifficultyCount; i++)
            {
                difficultyToAward DifficultyAward = new difficultyToAward();
                DifficultyAward.dificultyLevel = data.readByte();
                DifficultyAward.currentStarsNumber = data.readByte();
                DifficultyAward.maxStarsNumber = data.readByte();
                DifficultyAward.LingQuFlag = data.readByte();

                // Dictionary.Add throws ArgumentException if the same difficulty level arrives
                // twice, which leaves the buffer part-way through the record list.
                DifficultyToAwards.Add(DifficultyAward.dificultyLevel,DifficultyAward);
            }
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }

    public class difficultyToAward
    {
        public int dificultyLevel;
        public int currentStarsNumber;
        public int maxStarsNumber;
        public int LingQuFlag;

    }
}
