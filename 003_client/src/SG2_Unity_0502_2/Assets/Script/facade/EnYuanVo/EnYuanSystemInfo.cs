/*
 * Holds one EnYuan system message read from the network. The read order is int id, UTF text, long
 * time, then the two flags; it must match the server's write order field for field. bytesWrite
 * sends nothing.
 */
using game.model.vo;
using com.game.net;
using UnityEngine;
using game.log;
public class EnYuanSystemInfo : IEntity
{
    public int messageId;
    public string  Context;
    public long time;
    public bool isHas;
    public bool isGet;

    public void bytesRead(IByteBuffer data)
    {
        this.messageId = data.readInt();
        this.Context = data.readUTF();
        this.time = data.readLong();
        this.isHas = data.readBoolean();
        this.isGet = data.readBoolean();
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}
