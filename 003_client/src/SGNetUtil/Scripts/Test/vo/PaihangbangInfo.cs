/*
 * Decodes recharge ranking data. bytesRead fills playerInfo, and bytesReadAward separately fills
 * AwardInfo; each handles its own byte-counted list, and neither touches the other's dictionary.
 */
using System.Collections.Generic;
using game.model.vo;

public class PaihangbangInfo : IEntity
{
	public int size;
	public Dictionary<int,PlayerChongzhiInfo> playerInfo;
	public Dictionary<int,ChongzhiAwardInfo> AwardInfo;
	
	public void bytesRead(com.game.net.IByteBuffer data)
	{
		size = data.readByte();
		playerInfo = new Dictionary<int,PlayerChongzhiInfo>();
		for (int i = 0; i < size; i++)
		{
			PlayerChongzhiInfo info = new PlayerChongzhiInfo();
			info.index = data.readByte();
			info.roleId = data.readInt();
			info.name = data.readUTF();
			info.vipLevel = data.readByte();
			info.countMoney = data.readLong();
			// Players are keyed by their index byte, so a repeated index makes Dictionary.Add
			// throw.
			playerInfo.Add(info.index,info);
		}	
	}

	public void bytesReadAward(com.game.net.IByteBuffer data)
	{
		int size1 = data.readByte();
		AwardInfo = new Dictionary<int,ChongzhiAwardInfo>();
		for (int j = 0; j < size1; j++)
		{
			ChongzhiAwardInfo Ainfo = new ChongzhiAwardInfo();
			// Award entries are keyed by an int index, whereas player entries use a byte index.
			Ainfo.index = data.readInt();
			Ainfo.gold = data.readInt();
			Ainfo.giftId = data.readInt();
			AwardInfo.Add(Ainfo.index,Ainfo);
		}
	}
	public void bytesWrite(com.game.net.IByteBuffer data)
	{		
		
	}
}

public class PlayerChongzhiInfo
{
	public int index;
	public int roleId;
	public string name;
	public int vipLevel;
	public long countMoney;
}

public class ChongzhiAwardInfo
{
	public int index;
	public int gold;
	public int giftId;
}
