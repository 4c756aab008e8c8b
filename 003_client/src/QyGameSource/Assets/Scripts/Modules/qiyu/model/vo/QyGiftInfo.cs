/*
 * Parses a gift package from a network buffer: a UTF string aid, two longs, then size GiftInfo
 * records keyed by their own index byte. Each call builds a new dictionary.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;
using UnityEngine;

public class QyGiftInfo:IEntity
{
    public string aid;
    public long time;
    public long countMoney;

    public int size;

    public Dictionary<int, GiftInfo> giftInfo;
    public void bytesRead(IByteBuffer data)
    {
        aid = data.readUTF();
        time = data.readLong();
        countMoney = data.readLong();

        size = data.readByte();
        giftInfo = new Dictionary<int, GiftInfo>();
        for (int i = 0; i < size; i++)
        {
            GiftInfo info = new GiftInfo();
            info.index = data.readByte();
            info.itemId = data.readInt();
            info.money = data.readInt();
            info.flag = data.readByte();
            // Dictionary.Add throws ArgumentException if two records carry the same index, so the
            // indices must be unique within one message.
            giftInfo.Add(info.index,info);
        }
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}

public class GiftInfo
{
    public int index;
    public int itemId;
    public int money;
    public int flag;
}
