/*
 * Checks that frames survive any cutting of the byte stream. It does this once by feeding
 * DefaultProtocol.decode one byte at a time, and once over a real loopback socket where one frame
 * is sent in two parts and two frames go in a single send. Frame builds the wire form that both
 * cases use: a 4-byte length header followed by the payload.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.game.net;
using Xunit;

namespace Game.Tests.Net
{
	// BaseClient keeps appending what it reads to one buffer: a frame split across reads and two frames in one read both decode.
	[Collection("Engine")]
	public class FramingTests
	{
		/// <summary>
		/// Only the lowest header byte is set, so payloads must stay under 256 bytes; for example,
		/// Frame(7,1,2) gives 0,0,0,3,7,1,2.
		/// </summary>
		static byte[] Frame(params byte[] payload) {
			byte[] f = new byte[payload.Length + 4];
			f[3] = (byte)payload.Length;
			payload.CopyTo(f, 4);
			return f;
		}

		/// <summary>
		/// Collects each decoded payload in order.
		/// </summary>
		class Queue : IOutputMessage
		{
			public List<IByteBuffer> Got = new List<IByteBuffer>();
			public void write(IByteBuffer msg) { Got.Add(msg); }
		}

		[Fact]
		public void FramesDecodeWhateverTheReadsCutThem() {
			// byte by byte, as the slowest link would hand them to BaseClient.onRead
			DefaultProtocol protocol = new DefaultProtocol();
			IByteBuffer received = game.util.ByteBufferFactory.getNewByteBuffer();
			Queue queue = new Queue();
			List<byte> stream = new List<byte>(Frame(7, 1, 2));
			stream.AddRange(Frame(9));
			foreach (byte b in stream) {
				received.writeBytes(new[] { b }, 0, 1);
				// Decodes as many frames as the buffer holds; decode returns false once the
				// remaining frame is not yet complete.
				while (protocol.decode(null, received, queue)) {
				}
			}
			Assert.Equal(2, queue.Got.Count);
			Assert.Equal(3, queue.Got[0].available());
			Assert.Equal(7, queue.Got[0].readByte());
			Assert.Equal(9, queue.Got[1].readByte());
			// Nothing is left over, because both frames, of 7 bytes and 5 bytes, were consumed.
			Assert.Equal(0, received.available());
		}

		[Fact]
		public void ASplitFrameAndTwoFramesInOneSendReachTheListener() {
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (NetLink link = new NetLink(((IPEndPoint)listener.LocalEndpoint).Port))
			using (Socket peer = listener.AcceptSocket()) {
				byte[] split = Frame(13, 1, 2, 3);
				// The first six bytes are the header and two payload bytes; the sleep lets them
				// arrive as a read of their own.
				peer.Send(split, 0, 6, SocketFlags.None);
				Thread.Sleep(100);
				peer.Send(split, 6, split.Length - 6, SocketFlags.None);
				List<byte> two = new List<byte>(Frame(14, 5));
				two.AddRange(Frame(16));
				peer.Send(two.ToArray());

				Assert.True(link.Pump(() => link.Pushes.Count == 3));
				Assert.Equal(new[] { 13, 14, 16 }, link.Pushes.ConvertAll(p => p.readByte()));
				// One byte of each push was read above, so the 4-byte first payload has 3 bytes
				// left.
				Assert.Equal(3, link.Pushes[0].available());
				link.Connect.close();
				peer.Shutdown(SocketShutdown.Both);
			}
			listener.Stop();
		}
	}
}
