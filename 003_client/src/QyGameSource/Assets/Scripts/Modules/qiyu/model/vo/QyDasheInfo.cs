/*
 * Reads a byte-counted list of FubenInfo records from a network buffer, after three header values.
 * Each record has an id and an open flag, followed by a byte-counted list of int awards only when
 * the record is open. bytesRead clears FubenInfos first, so a repeated call replaces the list
 * instead of appending to it.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;

public class QyDasheInfo:IEntity
{
    public int CanJoinTheBattleNumbers;
    public int FreeFreshTime;
    public int FreshCost;
    public List<FubenInfo> FubenInfos = new List<FubenInfo>();
    public void bytesRead(IByteBuffer data)
    {
        CanJoinTheBattleNumbers = data.readByte();
        FreeFreshTime = data.readByte();
        FreshCost = data.readInt();
        int count = data.readByte();
        FubenInfos.Clear();
        for (int i = 0; i < count; i++)
        {
            var info = new FubenInfo();
            info.Id = data.readInt();
            info.IsOpen = data.readBoolean();
            // A closed entry has no award count on the wire, and its Awards stays null.
            if (info.IsOpen)
            {
                int AwardsCount = data.readByte();
                // A count of zero also leaves Awards null, so a caller must handle null even for
                // an open entry.
                if (AwardsCount>0)
                {
                    if (info.Awards==null)
                    {
                        info.Awards=new List<int>();
                    }
                    else
                    {
                        info.Awards.Clear();
                    }
                    for (int j = 0; j < AwardsCount; j++)
                    {
                        info.Awards.Add(data.readInt());
                    }
                }
            }
            FubenInfos.Add(info);
        }
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}

public class FubenInfo
{
    public int Id;
    public bool IsOpen;
    public List<int> Awards;
}
