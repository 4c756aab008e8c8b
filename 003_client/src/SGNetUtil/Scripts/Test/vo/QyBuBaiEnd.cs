/*
 * Decodes a boss battle result: a kill flag, five ints, then a byte-counted ranking list. Each
 * ranking entry reads itself through QyBubaiPaihang.bytesRead.
 */
using System.Collections.Generic;
using game.model;
using game.model.vo;

public class QyBuBaiEnd : IEntity
{
    public bool isKilled;
    public int Yuanshen;
    public int damage;
    public int shengwang;
    public int Addshengwang;
    public int attackhpbi;


    public int length;
    /// <summary>
    /// Created with the object and only appended to, so reading twice into one instance keeps the
    /// old entries.
    /// </summary>
    public List<QyBubaiPaihang> paihanglist = new List<QyBubaiPaihang>();

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        isKilled = data.readBoolean();
        Yuanshen = data.readInt();
        damage = data.readInt();
        shengwang = data.readInt();
        Addshengwang = data.readInt();
        attackhpbi = data.readInt();
        length = data.readByte();
        for (int i = 0; i < length; i++)
        {
            QyBubaiPaihang item = new QyBubaiPaihang();
            item.bytesRead(data);
            paihanglist.Add(item);
        }
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}
