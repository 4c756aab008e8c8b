/*
 * Holds a ChuanGong request record read from the network: receiving disciple's unique and config
 * ids, giving disciple's unique and config ids, and the item id.
 */
using game.model.vo;
using com.game.net;
namespace com.game.common.game.model.vo.ChuanGong
{
    public class ChuanGongVO : IEntity
    {
        /// <summary>
        /// 被传者UID
        /// </summary>
        public long diZiOnlyIdTo;
        /// <summary>
        /// 被传者ID
        /// </summary>
        public int diziToId;
        /// <summary>
        /// 传功者UID
        /// </summary>
        public long diZiOnlyIdFrom;
        /// <summary>
        /// 传功者ID
        /// </summary>
        public int diziFromId;
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemId;

      
        /// <summary>
        /// Reads the fields in the order long, int, long, int, int; the receiver comes before the
        /// giver on the wire. This order must match the server's layout.
        /// </summary>
        public void bytesRead(IByteBuffer data)
        {
            this.diZiOnlyIdTo = data.readLong();
            this.diziToId = data.readInt();
               this.diZiOnlyIdFrom = data.readLong();
            this.diziFromId = data.readInt();
            this.itemId = data.readInt();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }
}
