/*
 * Contract the network code reads and writes messages through; ByteBuffer implements it
 * big-endian, and callers rewind by saving getReadPos and calling setReadPos, as NetClient does
 * for pushes and fault statuses.
 */
namespace com.game.net
{
	/// <summary>
	/// 字节缓冲（Java 风格，大端）：读写基本类型与 UTF 字符串；有效数据从读位置起 available() 个字节。
	/// </summary>
	public interface IByteBuffer
	{
		int readByte();
		int readUnsignedByte();
		short readShort();
		int readInt();
		long readLong();
		bool readBoolean();
		string readUTF();

		void writeByte(int value);
		void writeShort(int value);
		void writeInt(int value);
		void writeLong(long value);
		void writeBoolean(bool value);
		void writeUTF(string value);
		void writeBytes(byte[] bytes, int offset, int len);

		int available();
		int getReadPos();
		void setReadPos(int pos);
		byte[] getRawBytes();
		int Length();
		void Clear();
	}
}
