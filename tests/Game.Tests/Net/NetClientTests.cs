/*
 * Each test starts a StandInServer with a handler for one module and command, links to it through
 * NetLink, and checks one path of NetConnect. The paths are a blocking request answered to
 * onSuccess, a non-200 status answered to onFault and read by LanguageKit, and an unrequested push
 * handed to the listener. Each test pumps the link until the answer arrives or five seconds pass.
 */
using com.game.net;
using com.game.util;
using game.net;
using game.util;
using StandIn;
using Xunit;

namespace Game.Tests.Net
{
	// Requests, replies and pushes through NetConnect (NetClient, BaseClient) against the servers' stand-in.
	[Collection("Engine")]
	public class NetClientTests
	{
		/// <summary>
		/// Writes the request as the handlers read it: the module byte, the command byte, and then
		/// the fields, a UTF name and an int.
		/// </summary>
		static IByteBuffer Request(int module, int cmd, string name, int n) {
			IByteBuffer b = ByteBufferFactory.getNewByteBuffer();
			b.writeByte(module);
			b.writeByte(cmd);
			b.writeUTF(name);
			b.writeInt(n);
			return b;
		}

		[Fact]
		public void ABlockingRequestComesBackToOnSuccessAndLeavesTheBufferAsItWas() {
			StandInServer server = new StandInServer("test", 0) { Quiet = true };
			// The handler answers with "hello " plus the name and with the int plus one, so "wang"
			// and 41 give "hello wang" and 42.
			server.Dispatch.Block(2, 1, (r, c) => c.Reply(r, new WireWriter().UTF("hello " + r.Fields.UTF()).Int(r.Fields.Int() + 1).ToArray()));
			using (NetLink link = new NetLink(server)) {
				Assert.True(link.Opened);
				IByteBuffer buffer = Request(2, 1, "wang", 41);
				int pos = buffer.getReadPos(), available = buffer.available();
				Recorded first = new Recorded(), second = new Recorded();

				link.Connect.sendBlock(buffer, first);
				// sendBlock leaves the read position and the length untouched, and that is what
				// lets the same buffer go out again below.
				Assert.Equal(pos, buffer.getReadPos());
				Assert.Equal(available, buffer.available());
				// sent again, as the ping timer re-sends its one buffer
				link.Connect.sendBlock(buffer, second);

				Assert.True(link.Pump(() => first.Success != null && second.Success != null));
				Assert.Equal("hello wang", first.Success.readUTF());
				Assert.Equal(42, first.Success.readInt());
				Assert.Equal("hello wang", second.Success.readUTF());
				Assert.Null(first.Fault);
			}
		}

		[Fact]
		public void AStatusOtherThan200ReachesOnFaultAndLanguageKitReadsTheMessage() {
			StandInServer server = new StandInServer("test", 0) { Quiet = true };
			// The fault reply carries status 500, a language key and two arguments.
			server.Dispatch.Block(2, 1, (r, c) => c.Fault(r, 500, "test.notEnough", "3", "yuanbao"));
			LanguageConfigData.getSelf().dataDic["test.notEnough"] = new LanguageData { id = "test.notEnough", cont = "need %var1% more %var2%" };
			try {
				using (NetLink link = new NetLink(server)) {
					Recorded response = new Recorded();
					link.Connect.sendBlock(Request(2, 1, "wang", 1), response);

					Assert.True(link.Pump(() => response.Fault != null));
					Assert.Null(response.Success);
					LanguageData text = LanguageKit.getLanguageReponse(response.Fault);
					// The two arguments fill %var1% and %var2% in order.
					Assert.Equal("need 3 more yuanbao", text.contLast);
				}
			} finally {
				// The entry is removed in finally, so the shared table is unchanged for other
				// tests.
				LanguageConfigData.getSelf().dataDic.Remove("test.notEnough");
			}
		}

		[Fact]
		public void PushesReachTheListenerWithTheServiceIdUnread() {
			StandInServer server = new StandInServer("test", 0) { Quiet = true };
			// Module 13 command 4 is a plain request; the server answers it with a push on service
			// 13 that carries 19 and 120.
			server.Dispatch.Plain(13, 4, (r, c) => c.Push(13, new WireWriter().Byte(19).Int(120).ToArray()));
			using (NetLink link = new NetLink(server)) {
				IByteBuffer plain = ByteBufferFactory.getNewByteBuffer();
				plain.writeByte(13);
				plain.writeByte(4);
				link.Connect.send(plain);
				// the handshake: [5] is answered by the push [3][UTF key coded with DEFAULT_CODEKEY]
				IByteBuffer hand = ByteBufferFactory.getNewByteBuffer();
				hand.writeByte(5);
				link.Connect.send(hand);

				Assert.True(link.Pump(() => link.Pushes.Count == 2));
				IByteBuffer role = link.Pushes[0];
				// The service id 13 is still the first byte, so the listener reads it itself.
				Assert.Equal(13, role.readByte());
				Assert.Equal(19, role.readByte());
				Assert.Equal(120, role.readInt());

				IByteBuffer key = link.Pushes[1];
				Assert.Equal(3, key.readByte());
				byte[] coded = System.Text.Encoding.UTF8.GetBytes(key.readUTF());
				// coding works in place on the array and turns the received key back into the link
				// key.
				DefaultCodeKit.coding(coded, 0, coded.Length, NetClient.DEFAULT_CODEKEY);
				Assert.Equal(StandInServer.LinkKey, StringUtils.getString(coded));
			}
		}
	}
}
