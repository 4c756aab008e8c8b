/*
 * Holds a top-up order record read from the network as UTF strings and one int, in a fixed order
 * that must match the server.
 */
using com.game.net;


namespace game.model.vo.goods
{
    public class SC_ChongZhiVO : IEntity
    {
        public string dingdanNum = "";
        public string goodIdStr = "";
        public string goodCountNumStr = "";
        public string goodName = "";
        public string xianJiaNumStr = "";
        public string costomInfo = "";

        public virtual void bytesRead(IByteBuffer data)
        {
            dingdanNum = data.readUTF();
            goodIdStr = data.readUTF();
            // The int is stored as its decimal text in goodCountNumStr, so 3 becomes "3".
            int svrVersion = data.readInt();
            goodCountNumStr = svrVersion + "";
            goodName = data.readUTF();
            xianJiaNumStr = data.readUTF(); 
            costomInfo = data.readUTF();  
        }

        public virtual void bytesWrite(IByteBuffer data)
        {
        }        
    }

}
