/*
 * Decodes a byte-counted list of roles, each with an id, nickname, level and a byte-counted array
 * of disciple ids. playerList is rebuilt on each read.
 */
using System.Collections.Generic;
using game.model;
using game.model.vo;

public class LveDuoRolesVO : IEntity
{
    public List<RolesInfo> playerList;
    public int num;

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        playerList = new List<RolesInfo>();
        num = data.readByte();
        for (int i = 0; i < num; i++)
        {
            RolesInfo info = new RolesInfo();
            info.roleId = data.readInt();
            info.nickName = data.readUTF();
            info.level = data.readInt();
            info.diziNumber = data.readByte();
            // diziNumber sizes the array and drives the inner loop, so it must equal the number of
            // ints that follow.
            info.diziID = new int[info.diziNumber];
            for (int j = 0; j < info.diziNumber; j++)
            {
                info.diziID[j] = data.readInt();
            }           
            playerList.Add(info);
        }
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}

public class RolesInfo
{
    public int roleId;
    public string nickName;
    public int level;
    public int diziNumber;
    public int[] diziID;
}
