/*
 * Decodes boss status: the boss id and yuanshen value, then an open flag that decides which of two
 * field sets follows.
 */
using game.model;
using game.model.vo;

public class QyBuBaiInfo : IEntity
{
    public int BossID;
    public int BossYuanshen;
    public bool isOpen;

    public string name;
    public int yuanshen;
    public int NextTimes;

    public long nowHp;
    public long maxHp;
    public int times;
    public int num;
    public bool isIn;

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        BossID = data.readInt();
        BossYuanshen = data.readInt();
        isOpen = data.readBoolean();

        // When isOpen is false, name, yuanshen and NextTimes are read; when it is true, the hp
        // pair, times, num and isIn are read. Fields of the branch not taken keep their previous
        // values.
        if (!isOpen)
        {
            name = data.readUTF();
            yuanshen = data.readInt();
            NextTimes = data.readInt();
        }
        else
        {
            nowHp = data.readLong();
            maxHp = data.readLong();
            times = data.readInt();
            num = data.readInt();
            isIn = data.readBoolean();
        }

    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}
