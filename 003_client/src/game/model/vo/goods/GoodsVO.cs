/*
 * Base goods record, read as short loc, int id and short num. lastTimes and isLock are not read
 * here; subclasses that need them override bytesRead with their own layout.
 */
using System;
using com.game.net;

namespace game.model.vo.goods
{
    public class GoodsVO : IEntity
    {
        public int loc;//装备金身：6 时装：7
        public int id;
        public int num;
        public int lastTimes;//可以穿的次数
        public Boolean isLock = false;    //type = 3 的是否已上锁 
        public virtual void bytesRead(IByteBuffer data)
        {
            loc = data.readShort();
            id = data.readInt();
            num = data.readShort();
        }

        public virtual void bytesWrite(IByteBuffer data)
        {
        }
    }
}
