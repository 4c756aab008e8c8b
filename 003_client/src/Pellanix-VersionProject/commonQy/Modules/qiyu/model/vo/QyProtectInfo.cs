/*
 * Fills the fields from a network buffer in a fixed order: state and driveNum as single bytes,
 * then two item-id and count int pairs. bytesWrite leaves the buffer untouched.
 */
using com.game.net;
using game.model.vo;
namespace com.game.common.game.model.vo.qiyu
{
    public class QyProtectInfo:IEntity
    {
        public int state;
        public int driveNum;
        public int WuPinID1;
        public int num1;
        public int WuPinID2;
        public int num2;
        public void bytesRead(IByteBuffer data)
        {
            state = data.readByte();
            driveNum = data.readByte();
            WuPinID1 = data.readInt();
            num1 = data.readInt();
            WuPinID2 = data.readInt();
            num2 = data.readInt();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }
}
