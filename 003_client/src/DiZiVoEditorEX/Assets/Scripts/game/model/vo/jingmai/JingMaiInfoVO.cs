/*
 * Decodes one jingmai slot. bytesReadFrush reads the same fields as bytesRead except the leading
 * loc byte, so loc keeps its earlier value.
 */
using com.game.net;
namespace game.model.vo.jingmai
{
	public class JingMaiInfoVO:IEntity
	{
		/**0左1中2右*/
		public int loc;
		public int id;
		public int lv;
		public int exp;
		
		public void bytesRead(IByteBuffer data)
		{
			loc = data.readByte();
			id = data.readInt();
			lv = data.readShort();
			exp = data.readInt();
		}
		
		public void bytesReadFrush(IByteBuffer data)
		{
			id = data.readInt();
			lv = data.readShort();
			exp = data.readInt();
		}
		public void bytesWrite(IByteBuffer data)
		{
			throw new System.NotSupportedException ();
		}
	}
}
