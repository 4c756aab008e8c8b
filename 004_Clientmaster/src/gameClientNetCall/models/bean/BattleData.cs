/*
 * Reads one battle action from the buffer: the acting source, a flag and the skill id, then a byte
 * count of Effetive records, each with target, damage and counter values.
 */
using System;
using com.game.net;

public class BattleData
{
	public int sourceId;
	public Boolean IsWuxu ;
    public int skillId;
	public System.Collections.ArrayList effetives; 
	public void read(IByteBuffer data) 
	{
        
		sourceId = data.readInt();
        IsWuxu = data.readBoolean();
		skillId = data.readInt();

		// A size of 0 leaves effetives as an empty list.
		int size = (int)data.readByte();
		effetives = new System.Collections.ArrayList();
		for (int i = 0;i < size;i ++)
		{
            Effetive eff = new Effetive();
			eff.read(data);
			effetives.Add(eff);
		}
	}
}
public class Effetive 
{
    /// <summary>
    /// These are single-bit constants, and read stores damageType just as it was received.
    /// </summary>
    public static int DAMAGE_BAOJI = 0x2;
    public static int DAMAGE_SHANBI = 0x4;
    public static int DAMAGE_HUAJIE = 0x8;

    public int targetId;
    public int damageType;
    //最终产生的伤害值
    public int damage;

    public int counterType;
    //反弹的伤害值
    public int counter;

    //是否是当前回合执行
    public Boolean isCurTurnCheck; 

    /// <summary>
    /// read does not set isCurTurnCheck.
    /// </summary>
    public void read(IByteBuffer data) 
	{
        targetId = data.readInt();
        damageType = (int)data.readShort();
        damage = data.readInt();
		counterType = (int)data.readShort();
        counter = data.readInt();
	}
}
