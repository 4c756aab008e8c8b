/*
 * Creates ByteBuffer instances behind IByteBuffer, with a default or caller-given initial
 * capacity.
 */
using com.game.net;

namespace game.util
{
	/// <summary>
	/// 字节缓冲的工厂。
	/// </summary>
	public class ByteBufferFactory
	{
		public static IByteBuffer getNewByteBuffer() {
			return new ByteBuffer();
		}

		public static IByteBuffer getNewByteBuffer(int capacity) {
			return new ByteBuffer(capacity);
		}
	}
}
