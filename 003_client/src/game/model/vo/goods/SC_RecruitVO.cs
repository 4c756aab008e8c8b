/*
 * Holds recruit timers and costs read from the network, including a count pair that is present
 * only when the first timer has run out.
 */
using com.game.net;

namespace game.model.vo.goods
{
    public class SC_RecruitVO : IEntity
    {
        public int time1;
        public int yuanBao1;
        public int nowNum;
        public int allNum;
        public int time2;
        public int yuanBao2;
        public int time3;
        public int yuanBao3;
        public int xingyunzhi;

        public void bytesRead(IByteBuffer data)
        {
            time1 = data.readInt();
            yuanBao1 = data.readShort();
            // The two count bytes are sent only when time1 is 0 or less. With time1 = 30 the next
            // field on the wire is time2, and nowNum and allNum keep their earlier values.
            if (time1 <= 0)
            {
                nowNum = data.readByte();
                allNum = data.readByte();
            }
            time2 = data.readInt();
            yuanBao2 = data.readShort();
            time3 = data.readInt();
            yuanBao3 = data.readShort();
            xingyunzhi = data.readInt();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }        
    }
}
