/*
 * Read-only view of a message: its source connection, content buffer, type and id, whose protected
 * fields only subclasses can set.
 */
using com.game.net;
namespace game.net
{
	public class Message
	{
		protected IConnect source;
		protected IByteBuffer contend;
		protected int type;
		protected int id;
		public Message()
		{
		}
		public int getId(){
			return id;
		}
		public int getType()
		{
			return this.type;
		}
		public IByteBuffer getContent(){
			return contend;
		}
		public IConnect getSource()
		{
			return this.source;
		}
	}	
}
