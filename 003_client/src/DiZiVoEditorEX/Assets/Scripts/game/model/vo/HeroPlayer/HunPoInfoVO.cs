/*
 * Holds one hunPo id and count read from the network buffer. bytesReadNum refreshes only num, and
 * writing is unsupported.
 */
using com.game.net;

namespace game.model.vo.HeroPlayer
{
	public class HunPoInfoVO:IEntity
	{
		public int id;
		public int num;
		
		public void bytesRead(IByteBuffer data)
		{
			id = data.readInt();
			num = data.readInt();
		}
		
		public void bytesReadNum(IByteBuffer data)
		{
			num = data.readInt();
		}
		
		public void bytesWrite(IByteBuffer data)
		{
			throw new System.NotSupportedException ();
		}
	}
}
