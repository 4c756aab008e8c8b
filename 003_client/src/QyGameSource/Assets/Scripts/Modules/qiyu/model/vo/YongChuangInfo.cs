/*
 * Holds YongChuang state read from network buffers in separate parts. bytesRead reads the base
 * block and then the current bonus list. bytesReadForChuang reads the selectable bonus list and
 * then the level list, and bytesReadForSelectAttr can also be called on its own. Each part reads a
 * fixed layout, so the method must match the message and the calls must follow the buffer order.
 * The list fields stay null until their part is read, and each read replaces the list with a new
 * one.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.model.vo;
using game.util;

/// <summary>
/// 勇闯远古废墟信息
/// </summary>
public class YongChuangInfo:IEntity
{
    /// <summary>
    /// 已经闯了多少关
    /// </summary>
    public int yiChuang;
    /// <summary>
    /// 一共可以闯多少关
    /// </summary>
    public int maxChuang;
    /// <summary>
    /// 历史最多闯多少关
    /// </summary>
    public int maxYiChuang;

    /// <summary>
    /// 历史最高获得过多少颗星星
    /// </summary>
    public int maxStar;

    /// <summary>
    /// 现在有的星星加成列表
    /// </summary>
    public  List<Dictionary> nowAddAttr;

    public void bytesRead(IByteBuffer data)
    {
        // The base fields come first on the wire, so these two calls cannot be swapped.
        this.bytesReadForBase(data); 
        this.bytesReadForAttr(data); 
    }

    /// <summary>
    /// 某一关的关卡列表
    /// </summary>
    public  List<ChuangGuanQia> guanQia;

    /// <summary>
    /// 本关的星星数量
    /// </summary>
    public int nowStar;

    /// <summary>
    /// 剩余星星数
    /// </summary>
    public int shengYuStar;

    /// <summary>
    /// 当前关卡数
    /// </summary>
    public int nowGuanQian;

    /// <summary>
    /// 是否可以领取奖励
    /// </summary>
    public int shengYuGetAward;
    /// <summary>
    /// 剩余可以加多少属性（次数）
    /// </summary>
    public int shengYuGetAttr;

    /// <summary>
    /// 剩余可加的属性列表
    /// </summary>
    public  List<Dictionary> addAttr;

    /// <summary>
    /// 排名
    /// </summary>
    public int paiMing;

    public void bytesReadForBase(IByteBuffer data)
    {
        yiChuang = data.readByte();
        maxChuang = data.readByte();
        // yiChuang and maxChuang are single bytes, while maxYiChuang and the star and level counts
        // are shorts and paiMing is an int; a size change here shifts everything read afterwards.
        maxYiChuang = data.readShort();
        maxStar = data.readShort();
        nowStar = data.readShort();
        shengYuStar = data.readShort();
        nowGuanQian = data.readShort();
        shengYuGetAward = data.readByte();
        shengYuGetAttr = data.readByte();
        paiMing = data.readInt();
    }

    public void bytesReadForAttr(IByteBuffer data)
    {
        int num = data.readByte();
        nowAddAttr = new List<Dictionary>();
        for (int i = 0; i < num; i++)
        {
            Dictionary dic = new Dictionary();
            // Each bonus is stored as a Dictionary with string values under "name" and "data"; the
            // selectable list in bytesReadForSelectAttr adds an "index" key in front of them.
            dic["name"] = data.readUTF();
            dic["data"] = data.readUTF();
            nowAddAttr.Add(dic);
        }
    }

    public void bytesReadForChuang(IByteBuffer data)
    {
        // In this message the selectable bonus list comes before the level list.
        bytesReadForSelectAttr(data);

        int num = data.readByte();
        Log.log("num:" + num);
        guanQia = new List<ChuangGuanQia>();
        for (int i = 0; i < num; i++)
        {     
            ChuangGuanQia dic = new ChuangGuanQia();
            // Each level entry is read as a byte index, a short id and an int diZiId, seven bytes
            // in total.
            dic.index = data.readByte();
            dic.id = data.readShort();
            dic.diZiId = data.readInt();


            guanQia.Add(dic);
        }
    }

    public void bytesReadForSelectAttr(IByteBuffer data)
    {
        int num = data.readByte();
        addAttr = new List<Dictionary>();
        Log.log("num:" + num);
        for (int i = 0; i < num; i++)
        {           
            Dictionary dic = new Dictionary();
            dic["index"] = data.readByte();
            dic["name"] = data.readUTF();
            dic["data"] = data.readUTF();
            addAttr.Add(dic);
        }
    }
    public void bytesWrite(IByteBuffer data)
    {
    }
}


public class ChuangGuanQia
{
    public int index;
    public int id;
    public int diZiId;
}
