/*
 * Reads num entries from a network buffer into a dictionary keyed by loc. Each entry has an open
 * flag and a loc byte, and only an open entry carries the three int fields, which otherwise stay
 * 0.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;
using UnityEngine;

public class xiaohuobanVO:IEntity
{
    public int num;
    public Dictionary<int,xiaohuobanVO2> xiaohuoban;

    public void bytesRead(IByteBuffer data)
    {
        xiaohuoban = new Dictionary<int, xiaohuobanVO2>();
        num = data.readByte();
        for (int i=0;i<num;i++)
        {
            xiaohuobanVO2 info = new xiaohuobanVO2();
            info.isOpen = data.readBoolean();
            info.loc = data.readByte();
            if (info.isOpen)
            {
                info.diziID = data.readInt();
                info.configID = data.readInt();
                info.AddValue = data.readInt();
            }


            // A repeated loc makes Dictionary.Add throw ArgumentException.
            xiaohuoban.Add(info.loc, info);
        }
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}

public class xiaohuobanVO2
{
    public bool isOpen;
    public int loc;
    public int diziID;
    public int configID;
    public int AddValue;

}
