/*
 * Holds a purchasable goods record read as int id, UTF name, int amount, then UTF money text.
 * goodNum is never read and stays 0.
 */
using com.game.net;


namespace game.model.vo.goods
{
    public class SC_GoodsVO : IEntity
    {
        public int goodId;
        public int yuanBaoNum;
        public int goodNum;
        public string goodName = "";
        public string moneyNumStr = "";

        public virtual void bytesRead(IByteBuffer data)
        {
            goodId = data.readInt();
            goodName = data.readUTF();
            yuanBaoNum = data.readInt();
            moneyNumStr = data.readUTF();

        }

        public virtual void bytesWrite(IByteBuffer data)
        {
        }        
    }
}
