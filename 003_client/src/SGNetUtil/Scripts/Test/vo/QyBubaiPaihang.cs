/*
 * Decodes one boss ranking entry as a byte index, name, long attackhp, int attackhpbi and int
 * getYuanshen. QyBuBaiEnd reads its list entries through it.
 */
using game.model;
using game.model.vo;

public class QyBubaiPaihang : IEntity
{
    public int index;
    public string name;
    public long attackhp;
    public int attackhpbi;
    public int getYuanshen;

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        index = data.readByte();
        name = data.readUTF();
        attackhp = data.readLong();
        attackhpbi = data.readInt();
        getYuanshen = data.readInt();
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}
