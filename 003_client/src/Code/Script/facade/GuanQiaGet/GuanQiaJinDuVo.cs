/*
 * Holds one progress record, filled by bytesRead from an int DaGuanID followed by three unsigned
 * bytes (0 to 255), one per star total. Fields stay -1 until bytesRead runs, and bytesWrite sends
 * nothing.
 */
using game.model.vo;
using com.game.net;

public class GuanQiaJinDuVo : IEntity
{
    public int DaGuanID = -1;// 大关ID
    public int PutongStarsNumbers = -1; // 普通奖星星的总个数 
    public int GaoshouStarsNumbers = -1; // 高手奖星星的总个数
    public int ZongShiStarsNumbers = -1; // 宗师奖星星的总个数

    #region EntityImp
    public void bytesRead(IByteBuffer data) 
    {
        this.DaGuanID = data.readInt();
        this.PutongStarsNumbers = data.readUnsignedByte();
        this.GaoshouStarsNumbers = data.readUnsignedByte();
        this.ZongShiStarsNumbers = data.readUnsignedByte();
    }

    public void bytesWrite(IByteBuffer data)
    {
    }

    #endregion
}
