/*
 * Reads one ranking row from a network buffer in a fixed order: byte rank, int id, UTF name, short
 * lv, byte vip, then the shorts maxLevel and maxStar.
 */
using com.game.net;
using com.game.util;
using game.log;
using game.model.vo;

public class YongChuangPaiHangInfo : IEntity
{
    public int rank;
    public int id;
    public string name;
    public int lv;
    public int vip;
    public int maxLevel;
    public int maxStar;
    public void bytesRead(IByteBuffer data)
    {
        rank = data.readByte();
        id = data.readInt();
        name = data.readUTF();
        lv = data.readShort();
        vip = data.readByte();
        maxLevel = data.readShort();
        maxStar = data.readShort();
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}
