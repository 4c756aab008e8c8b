/*
 * Growable big-endian buffer: writes append at writePos, reads consume from readPos, and every
 * read first checks that enough unread bytes remain, throwing EndOfStreamException otherwise.
 * compact and Clear let a receiver keep reusing one array as frames are consumed.
 */
using System;
using System.IO;
using System.Text;

namespace com.game.net
{
	/// <summary>
	/// IByteBuffer 的实现：Java 风格大端读写，UTF = 无符号 short 长度 + UTF-8 字节。
	/// 有效数据在 [readPos, writePos)，写入追加在末尾，容量不够时扩大。
	/// </summary>
	public class ByteBuffer : IByteBuffer
	{
		/// <summary>
		/// getRawBytes returns this array itself, so callers must use getReadPos and available to
		/// find the valid range.
		/// </summary>
		private byte[] data;
		private int readPos;
		private int writePos;

		public ByteBuffer(int capacity = 64) {
			// A zero or negative capacity falls back to 64, so the doubling in ensure never starts
			// from zero.
			data = new byte[capacity > 0 ? capacity : 64];
		}

		// 读之前检查剩余字节
		private void need(int n) {
			if (writePos - readPos < n) {
				throw new EndOfStreamException("ByteBuffer: need " + n + " bytes, " + (writePos - readPos) + " left");
			}
		}

		// 写之前保证容量
		private void ensure(int n) {
			if (writePos + n <= data.Length) {
				return;
			}
			// Doubles until the write fits: with 64 bytes, writePos 60 and n 200, size goes 128,
			// 256, then 512.
			int size = data.Length * 2;
			while (size < writePos + n) {
				size *= 2;
			}
			byte[] bigger = new byte[size];
			Buffer.BlockCopy(data, 0, bigger, 0, writePos);
			data = bigger;
		}

		public int readByte() {
			need(1);
			// The sbyte cast sign-extends, so byte 0xFF reads as -1 here, while readUnsignedByte
			// returns 255.
			return (sbyte)data[readPos++];
		}

		public int readUnsignedByte() {
			need(1);
			return data[readPos++];
		}

		public short readShort() {
			need(2);
			short v = (short)((data[readPos] << 8) | data[readPos + 1]);
			readPos += 2;
			return v;
		}

		public int readInt() {
			need(4);
			// Bytes 00 00 01 02 give 258.
			int v = (data[readPos] << 24) | (data[readPos + 1] << 16) | (data[readPos + 2] << 8) | data[readPos + 3];
			readPos += 4;
			return v;
		}

		public long readLong() {
			// The uint casts stop sign extension: a low half of -1 must become 0xFFFFFFFF before
			// the OR instead of filling the high half with ones.
			long high = (uint)readInt();
			long low = (uint)readInt();
			return (high << 32) | low;
		}

		public bool readBoolean() {
			return readByte() != 0;
		}

		public string readUTF() {
			// The length prefix is taken as unsigned, so strings of up to 65535 bytes read
			// correctly.
			int len = (ushort)readShort();
			need(len);
			string s = Encoding.UTF8.GetString(data, readPos, len);
			readPos += len;
			return s;
		}

		public void writeByte(int value) {
			ensure(1);
			data[writePos++] = (byte)value;
		}

		public void writeShort(int value) {
			ensure(2);
			data[writePos++] = (byte)(value >> 8);
			data[writePos++] = (byte)value;
		}

		public void writeInt(int value) {
			ensure(4);
			data[writePos++] = (byte)(value >> 24);
			data[writePos++] = (byte)(value >> 16);
			data[writePos++] = (byte)(value >> 8);
			data[writePos++] = (byte)value;
		}

		public void writeLong(long value) {
			writeInt((int)(value >> 32));
			writeInt((int)value);
		}

		public void writeBoolean(bool value) {
			writeByte(value ? 1 : 0);
		}

		public void writeUTF(string value) {
			byte[] bytes = Encoding.UTF8.GetBytes(value == null ? "" : value);
			if (bytes.Length > 0xFFFF) {
				throw new ArgumentException("ByteBuffer: UTF string longer than 65535 bytes");
			}
			writeShort(bytes.Length);
			writeBytes(bytes, 0, bytes.Length);
		}

		public void writeBytes(byte[] bytes, int offset, int len) {
			ensure(len);
			Buffer.BlockCopy(bytes, offset, data, writePos, len);
			writePos += len;
		}

		public int available() {
			return writePos - readPos;
		}

		public int getReadPos() {
			return readPos;
		}

		public void setReadPos(int pos) {
			if (pos < 0 || pos > writePos) {
				throw new ArgumentOutOfRangeException("pos");
			}
			readPos = pos;
		}

		public byte[] getRawBytes() {
			return data;
		}

		// 已写入的字节数
		public int Length() {
			return writePos;
		}

		public void Clear() {
			readPos = 0;
			writePos = 0;
		}

		// 丢掉已读的字节，未读数据移到开头
		public void compact() {
			// Moves unread bytes to the front; readPos 10 and writePos 14 leave 4 bytes at 0..3
			// with writePos 4.
			if (readPos == 0) {
				return;
			}
			Buffer.BlockCopy(data, readPos, data, 0, writePos - readPos);
			writePos -= readPos;
			readPos = 0;
		}
	}
}
