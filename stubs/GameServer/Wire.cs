// Stand-in for the game's servers, written for this project: big-endian primitives as the game's ByteBuffer reads and writes them.
using System;
using System.IO;
using System.Text;

namespace StandIn
{
	// Writes Java-style big-endian primitives; UTF = uint16 length + UTF-8 bytes.
	public class WireWriter
	{
		private readonly MemoryStream stream = new MemoryStream();

		public WireWriter Byte(int v) { stream.WriteByte((byte)v); return this; }
		public WireWriter Bool(bool v) { return Byte(v ? 1 : 0); }
		public WireWriter Short(int v) { Byte(v >> 8); return Byte(v); }
		public WireWriter Int(int v) { Short(v >> 16); return Short(v); }
		public WireWriter Long(long v) { Int((int)(v >> 32)); return Int((int)v); }

		public WireWriter UTF(string s)
		{
			// Plain UTF-8 with no length check, and null is written as "". Java's writeUTF differs
			// on all three: it writes U+0000 as two bytes, throws above 65535 encoded bytes, and
			// throws on null.
			byte[] b = Encoding.UTF8.GetBytes(s ?? "");
			Short(b.Length);
			return Bytes(b);
		}

		public WireWriter Bytes(byte[] b) { stream.Write(b, 0, b.Length); return this; }

		public byte[] ToArray() { return stream.ToArray(); }
	}

	// Reads what WireWriter writes, from a frame's payload.
	public class WireReader
	{
		private readonly byte[] data;
		private int pos;

		public WireReader(byte[] data, int pos = 0) { this.data = data; this.pos = pos; }

		public int Position { get { return pos; } }
		public int Available { get { return data.Length - pos; } }

		private void Need(int n)
		{
			if (data.Length - pos < n) throw new EndOfStreamException("request too short");
		}

		public int Byte() { Need(1); return (sbyte)data[pos++]; }
		public bool Bool() { return Byte() != 0; }
		public short Short() { Need(2); short v = (short)(data[pos] << 8 | data[pos + 1]); pos += 2; return v; }
		public int Int() { Need(4); int v = data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3]; pos += 4; return v; }
		public long Long() { long h = (uint)Int(); return h << 32 | (uint)Int(); }

		public string UTF()
		{
			int n = (ushort)Short();
			Need(n);
			string s = Encoding.UTF8.GetString(data, pos, n);
			pos += n;
			return s;
		}
	}
}
