/*
 * Decodes one page of arena rankings: own rank, page number and page total, then a byte-counted
 * list of PaiMingInfo entries. Each entry is read as role id, name, VIP byte, index, several level
 * and experience ints, and the last result id. The list is rebuilt on every read.
 */
using System.Collections.Generic;
using game.log;
using game.model;
using game.model.vo;

public class LunJianPaiMingVO : IEntity
{
    public int pageNo; // 当前页

    public int pageTotal;  // 总页

    public int selfPaiMing;

    public List<PaiMingInfo> list;

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        selfPaiMing = data.readInt();

        pageNo = data.readInt();
        Log.log("pageNo = " + pageNo);
        pageTotal = data.readInt();
        Log.log("pageTotal = " + pageTotal);

        list = new List<PaiMingInfo>();

        int size = data.readByte();
		Log.log("LunJianPaiMingVO.size = " + size);
        for (int i = 0; i < size; i++)
        {
            PaiMingInfo info = new PaiMingInfo();

            info.roleId = data.readInt();
            info.playerName = data.readUTF();
			Log.log("LunJianPaiMingVO.playerName = " + info.playerName);
			info.vipLvl = data.readByte();
			Log.log("LunJianPaiMingVO.vipLvl = " + info.vipLvl);
            info.index = data.readInt();
			
            info.lvlF = data.readInt();
            info.level = data.readInt();
            info.exp = data.readInt();
            info.needExp = data.readInt();
            info.levelUpExp = data.readInt();
            // Progress within the level: with exp 250, needExp 200 and levelUpExp 400 it gives 50
            // / 200 = 0.25. Equal bounds give a non-finite float rather than an exception.
            info.expScale = System.Convert.ToSingle(System.Convert.ToSingle(info.exp - info.needExp) / System.Convert.ToSingle(info.levelUpExp - info.needExp));
            info.lastResultId = data.readInt();
			Log.log("LunJianPaiMingVO.lastResultId = " + info.lastResultId);

            list.Add(info);
        }            
    }

	public void bytesWrite(com.game.net.IByteBuffer data)
	{		
		
	}
}

public class PaiMingInfo
{
    public int roleId;

    public string playerName;

    public int index;

    public int lvlF;

    public int level;

    public int exp;

    public int needExp;

    public int levelUpExp;

    public float expScale;
    
    public int lastResultId;
	
	public int vipLvl;
}
