/*
 * Frames outgoing messages with a 4-byte big-endian length and splits the growing receive buffer
 * into messages, one per decode call, returning false while no complete frame is buffered.
 */
namespace com.game.net
{
	/// <summary>
	/// 默认协议：一帧 = int 长度（大端）+ 内容，内容不编码。
	/// 接收缓冲一直追加（BaseClient 不清空它），所以先看长度，不足一帧时退回，读空后清空。
	/// </summary>
	public class DefaultProtocol : IProtocol
	{
		public IByteBuffer encode(ISession session, IByteBuffer data) {
			int len = data.available();
			IByteBuffer frame = new ByteBuffer(len + 4);
			frame.writeInt(len);
			// Copies from the read position of data without moving it.
			frame.writeBytes(data.getRawBytes(), data.getReadPos(), len);
			return frame;
		}

		public bool decode(ISession session, IByteBuffer buffer, IOutputMessage output) {
			if (buffer.available() < 4) {
				compact(buffer);
				return false;
			}
			int pos = buffer.getReadPos();
			int len = buffer.readInt();
			// A negative length is treated like a frame that is not yet complete, and the read
			// position goes back to before the length.
			if (len < 0 || buffer.available() < len) {
				// 帧还没收全：退回长度，等下次
				buffer.setReadPos(pos);
				compact(buffer);
				return false;
			}
			IByteBuffer msg = new ByteBuffer(len);
			msg.writeBytes(buffer.getRawBytes(), buffer.getReadPos(), len);
			buffer.setReadPos(buffer.getReadPos() + len);
			// Resetting to zero once drained keeps later frames from being appended ever further
			// along the array.
			if (buffer.available() == 0) {
				buffer.Clear();
			}
			output.write(msg);
			return true;
		}

		private void compact(IByteBuffer buffer) {
			if (buffer.available() == 0) {
				buffer.Clear();
				return;
			}
			ByteBuffer b = buffer as ByteBuffer;
			if (b != null) {
				b.compact();
			}
		}
	}
}
