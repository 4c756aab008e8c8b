/*
 * bytesRead reads Id as an int, loc as a long and level as a short; shenjia and zhanzhenqi are not
 * set by it and keep whatever value they had before.
 */
using com.game.net;
using game.model.vo;
using UnityEngine;
namespace com.game.common.game.model.vo.wuxue
{
    public class WuXueVO : IEntity
    {
        public int Id;
        public long loc;
        public int level;
        public int shenjia;
        public int zhanzhenqi;

        public void bytesRead(IByteBuffer data)
        {
            Id = data.readInt();
            loc = data.readLong();
            level = data.readShort();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }
}
