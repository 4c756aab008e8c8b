using System;
using game.model.vo;
using com.game.net;

namespace game.model.vo.guanQia
{
    /// <summary>
    /// Holds one difficulty type of a stage. The type itself is not read here; BigLevelInfoVO
    /// assigns it after bytesRead returns.
    /// </summary>
    public class BigLevelTypeInfoVO : IEntity
    {
        public int type;
        public Boolean isUseNoodles;
        public SmallLevelInfoVO[] smallArr;
        /// <summary>
        /// Wire order is the noodle flag, a byte count, then that many SmallLevelInfoVO bodies. A
        /// count of 0 gives an empty array, not null.
        /// </summary>
        public void bytesRead(IByteBuffer data)
        {
            this.isUseNoodles = data.readBoolean();
            int len = data.readByte();
            smallArr = new SmallLevelInfoVO[len];
            for (int i = 0; i < len; i++)
            {
                SmallLevelInfoVO temp = new SmallLevelInfoVO();
                temp.bytesRead(data);
                smallArr[i] = temp;
            }
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }  
}
