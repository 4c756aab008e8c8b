/*
 * Contract for objects that read and write themselves through an IByteBuffer.
 */
using com.game.net;

namespace game.model.vo
{
	/// <summary>
	/// 可从网络数据读出、写入的数据对象。
	/// </summary>
	public interface IEntity
	{
		void bytesRead(IByteBuffer data);
		void bytesWrite(IByteBuffer data);
	}
}
