/*
 * Holds sign-in state parsed from a network buffer. bytesRead and bytesRead2 share the same
 * seven-field header and the same int-counted award list, but only bytesRead expects a
 * byte-counted list of player entries between them. A caller must pick the method that matches the
 * message it received, or every later field is misaligned. Each method clears the list it fills
 * before reading, and neither one touches goods.
 */
using System.Collections.Generic;
using com.game.net;
using com.game.util;
using game.model.vo;
using UnityEngine;

public class SignInInfo:IEntity
{
    public List<SignInPlayerInfo> info = new List<SignInPlayerInfo>();
    public bool isSign;
    public int signDay;
    public int needSignDay;
    public int yuanBao;
    public int zhenShou;
    public int zhenWei;
    public int zhenZhong;
    public List<SignInAwardItem> SignInAwards= new List<SignInAwardItem>();

    public Dictionary<int,int> goods=new Dictionary<int, int>(); 
    public void bytesRead(IByteBuffer data)
    {
        isSign = data.readBoolean();
        signDay = data.readShort();
        needSignDay = data.readShort();
        // The wire order is zhenShou, zhenZhong, zhenWei, then yuanBao, which differs from the
        // declaration order; keep that order when changing the layout.
        zhenShou = data.readShort();
        zhenZhong = data.readShort();
        zhenWei = data.readShort();
        yuanBao = data.readShort();
        info.Clear();
        int len = data.readByte();
        for (int j=0;j<len;j++)
        {
            string name = data.readUTF();
            int vip = data.readByte();
            int index= data.readByte();
            SignInPlayerInfo mInfo=new SignInPlayerInfo();
            mInfo.name = name;
            mInfo.vip = vip;
            mInfo.index = index;
            info.Add(mInfo);
        }
        SignInAwards.Clear();
        // The award count is a four-byte int, unlike the one-byte player count, so this list can
        // hold more than 255 entries.
        int len2 = data.readInt();
        for (int j=0;j<len2;j++)
        {
            int id = data.readInt();
            int number = data.readInt();
            SignInAwardItem item=new SignInAwardItem();
            item.id = id;
            item.number = number;
            SignInAwards.Add(item);
        }
    }

    /// <summary>
    /// Reads a message without the player list; info keeps the entries from the last call to
    /// bytesRead.
    /// </summary>
    public void bytesRead2(IByteBuffer data)
    {
        isSign = data.readBoolean();
        signDay = data.readShort();
        needSignDay = data.readShort();
        zhenShou = data.readShort();
        zhenZhong = data.readShort();
        zhenWei = data.readShort();
        yuanBao = data.readShort();
        
        
        SignInAwards.Clear();
        int len2 = data.readInt();
        for (int j=0;j<len2;j++)
        {
            int id = data.readInt();
            int number = data.readInt();
            SignInAwardItem item=new SignInAwardItem();
            item.id = id;
            item.number = number;
            SignInAwards.Add(item);
        }
    }
    
    public void bytesWrite(IByteBuffer data)
    {
        
    }
}
public class SignInAwardItem
{
    public int id;
    public int number;
}

public class SignInPlayerInfo
{
    public string name;
    public int vip;
    public int index;
}
