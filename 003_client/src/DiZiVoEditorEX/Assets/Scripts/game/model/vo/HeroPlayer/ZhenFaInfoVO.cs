/*
 * Reads one formation as order int, long id and short level. shiYong is not set here, and writing
 * throws.
 */
using com.game.net;

namespace game.model.vo.HeroPlayer
{
	public class ZhenFaInfoVO:IEntity
	{
		public int orderId;
		public long zhenFaId;
		public int zhenFaLv;
		
		public bool shiYong;
		
		public void bytesRead(IByteBuffer data)
		{
			orderId = data.readInt();
			zhenFaId = data.readLong();
			zhenFaLv = data.readShort();
		}
		public void bytesWrite(IByteBuffer data) {
			throw new System.NotSupportedException ();
		}
	}
}
