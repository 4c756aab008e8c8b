using com.game.net;

/// <summary>
/// 战斗里的一个角色（战斗数据块里左右两边各 n 个）。
/// 服务器的顺序：int id（5 位是弟子配置 id，否则怪物 id），UTF 模型 showId，UTF 名字，byte 性别，int 最大血量，int 当前血量，UTF 攻击音效，UTF 受击音效。
/// </summary>
public class StartBattleData
{
	public int id;
	public string showId;
	public string name;
	public int sex;
	public int maxHP;
	public int curHP;
	public string attackSound;
	public string hitSound;

	/// <summary>
	/// The reads must keep the server's order from the summary; one field out of place misreads
	/// every field after it.
	/// </summary>
	public void read(IByteBuffer data)
	{
		id = data.readInt();
		showId = data.readUTF();
		name = data.readUTF();
		sex = data.readByte();
		maxHP = data.readInt();
		curHP = data.readInt();
		attackSound = data.readUTF();
		hitSound = data.readUTF();
	}
}
