/*
 * Parses VIP data from a network buffer. The order in bytesRead is the wire layout: viplevel and
 * giftStatus are single bytes, and the four values between them are ints. Reading them out of
 * order would shift every later field. bytesWrite writes nothing.
 */
using com.game.net;
using game.model.vo;
using UnityEngine;
namespace com.game.common.game.model.vo.vip
{
    public class VipInfoVO : IEntity
    {
        public int viplevel;
        public int goldadd;
        public int boxid;
        public int boxYuanJia;
        public int boxTeJia;
        public int giftStatus;

        public void bytesRead(IByteBuffer data)
        {
            viplevel = data.readByte();
            goldadd = data.readInt();
            boxid = data.readInt();
            boxYuanJia = data.readInt();
            boxTeJia = data.readInt();
            giftStatus = data.readByte();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }
}
