/*
 * Reads six ints from a network buffer in the declared field order, from gongjiBtn to AttackTimes;
 * bytesWrite leaves the buffer untouched.
 */
using com.game.net;
using game.model.vo;
using UnityEngine;

public class QyStateChanged:IEntity
{
    public int gongjiBtn;
    public int guwuBtn;
    public int jixianguwuBtn;
    public int yuanbaoUsed;
    public int shengwangAdded;
    public int AttackTimes;
    
    public void bytesRead(IByteBuffer data)
    {
        gongjiBtn = data.readInt();
        guwuBtn = data.readInt();
        jixianguwuBtn = data.readInt();
        yuanbaoUsed = data.readInt();
        shengwangAdded = data.readInt();
        AttackTimes = data.readInt();
    }

    public void bytesWrite(IByteBuffer data)
    {
    }
}
