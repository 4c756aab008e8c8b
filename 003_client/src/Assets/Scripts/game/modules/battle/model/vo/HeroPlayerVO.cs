/*
 * Holds one role's summary and fills it from a byte stream: roleName, roleId, six single-byte
 * fields, then jionServer. bytesWrite writes the same leading fields in the same order up to mid,
 * leaving out liveState and jionServer, and heroList is filled only through setHeroList.
 */
using System.Collections;
using game.log;

namespace game.model.vo.HeroPlayer
{
	public class HeroPlayerVO : IEntity
	{
		public HeroPlayerVO ()
		{
		}
		
		
		
		
		//设置宠物列表方法
		public void setHeroList(HeroPlayerVO hero){
			// Appends without checking for duplicates; getHeroList hands out this same live list
			// rather than a copy.
			this.heroList.Add(hero);
		}
		//获取宠物列表
		public ArrayList getHeroList(){
			return this.heroList;
		}
		
		public string roleName;//名字
		public int roleId;//编号
		public int sex;//性别
		public int camp;
		public int grade;//弟子品质
		public int selected;//是否被选择
		public ArrayList heroList=new ArrayList();//英雄具体列表
		public int mid;
		public int liveState;//存活状态
		public bool value;
		public string jionServer;
		public void bytesRead (com.game.net.IByteBuffer data)
		{
			Log.LogError("herolist11");
			roleName = data.readUTF();
			Log.LogError("herolist22");
			roleId = data.readInt();
			sex = data.readByte();
			camp = data.readByte();
			grade = data.readByte();
			selected = data.readByte();
			mid = data.readByte();
			liveState = data.readByte();
			Log.LogError("herolist33");
			jionServer = data.readUTF();
			Log.LogError("herolist44");
		}
		
		public void bytesWrite (com.game.net.IByteBuffer data)
		{
			data.writeUTF(roleName);
			data.writeInt(roleId);
			data.writeByte(sex);
			data.writeByte(camp);
			data.writeByte(grade);
			data.writeByte(selected);
			data.writeByte(mid);
		}
	}
}
