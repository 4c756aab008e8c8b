/*
 * Builds a byte list in big-endian order through chained builder calls, and reads it back through
 * IByteBuffer using one read position that every read method advances; writes always append at the
 * end, whatever that position is, and Clear empties the list and rewinds the position to zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.game.net;

namespace Game.Tests.Support
{
	// Bytes in the server's order (Java style, big-endian; UTF = uint16 length + UTF-8), read back through IByteBuffer.
	public class BigEndianBytes : IByteBuffer
	{
		readonly List<byte> bytes = new List<byte>();
		int pos;

		public BigEndianBytes Byte(int v) { bytes.Add((byte)v); return this; }
		/// <summary>
		/// The high byte goes first, and Byte's cast keeps only the low 8 bits, so 0x1234 is
		/// written as 0x12, 0x34.
		/// </summary>
		public BigEndianBytes Short(int v) { return Byte(v >> 8).Byte(v); }
		public BigEndianBytes Int(int v) { return Short(v >> 16).Short(v); }
		public BigEndianBytes Bool(bool v) { return Byte(v ? 1 : 0); }
		public BigEndianBytes Utf(string s) { byte[] b = Encoding.UTF8.GetBytes(s); Short(b.Length); bytes.AddRange(b); return this; }

		public int readByte() { return (sbyte)bytes[pos++]; }
		public int readUnsignedByte() { return bytes[pos++]; }
		public short readShort() { return (short)((readUnsignedByte() << 8) | readUnsignedByte()); }
		/// <summary>
		/// The low half is cast to ushort so its sign does not fill the upper bits: bytes 00 01 FF
		/// FF give 0x0001FFFF, which is 131071.
		/// </summary>
		public int readInt() { return (readShort() << 16) | (ushort)readShort(); }
		public long readLong() { return ((long)readInt() << 32) | (uint)readInt(); }
		public bool readBoolean() { return readByte() != 0; }
		/// <summary>
		/// The length is read unsigned, so a string can take up to 65535 bytes.
		/// </summary>
		public string readUTF() { int n = (ushort)readShort(); string s = Encoding.UTF8.GetString(bytes.ToArray(), pos, n); pos += n; return s; }

		public void writeByte(int value) { Byte(value); }
		public void writeShort(int value) { Short(value); }
		public void writeInt(int value) { Int(value); }
		public void writeLong(long value) { Int((int)(value >> 32)).Int((int)value); }
		public void writeBoolean(bool value) { Bool(value); }
		public void writeUTF(string value) { Utf(value); }
		public void writeBytes(byte[] b, int offset, int len) { for (int i = 0; i < len; i++) bytes.Add(b[offset + i]); }

		public int available() { return bytes.Count - pos; }
		public int getReadPos() { return pos; }
		public void setReadPos(int p) { pos = p; }
		public byte[] getRawBytes() { return bytes.ToArray(); }
		public int Length() { return bytes.Count; }
		public void Clear() { bytes.Clear(); pos = 0; }
	}
}
