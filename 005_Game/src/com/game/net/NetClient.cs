/*
 * Adds request and reply matching over BaseClient: sendBlock records a callback under a fresh id
 * and inserts the id after the module byte, and processMessage sends type-0 replies to that
 * callback and every other message, unread, to MessageReceivedEvent. Locks guard both the pending
 * map and sending.
 */
using System.Collections.Generic;
using game.util;

namespace com.game.net
{
	/// <summary>
	/// 网络客户端：在 BaseClient 上加阻塞请求。
	/// sendBlock 发 [模块][int 请求号][命令][字段]；回应 [0][int 请求号][short 状态][内容] 按状态交给 IResponse；
	/// 其余消息是推送 [服务号][内容]，原样（未读）交给 MessageReceivedEvent。
	/// </summary>
	public class NetClient : BaseClient, IService
	{
		// 握手密钥用它编码（服务器发来的密钥）
		public const string DEFAULT_CODEKEY = "hurdgame";

		public delegate void MessageReceived(NetClient client, IByteBuffer data);

		private MessageReceived messageReceivedEvent;
		private ICodeKit codeKit;
		private string codeKey = DEFAULT_CODEKEY;

		// 等回应的请求：ping 的定时线程也会调 sendBlock，访问要加锁
		private Dictionary<int, IResponse> responses = new Dictionary<int, IResponse>();
		private int requestId;
		private object sendLock = new object();

		public NetClient() : base(new DefaultProtocol(), null) {
			// Received messages come back to processMessage on this same object.
			service = this;
		}

		public MessageReceived MessageReceivedEvent {
			get { return messageReceivedEvent; }
			set { messageReceivedEvent = value; }
		}

		public ICodeKit CodeKit {
			get { return codeKit; }
			set { codeKit = value; }
		}

		public string CodeKey {
			get { return codeKey; }
			set { codeKey = value; }
		}

		public override void send(IByteBuffer data) {
			lock (sendLock) {
				base.send(data);
			}
		}

		/// <summary>
		/// 阻塞请求：在第一个字节（模块）后插入请求号，回应到达时调 response。不移动 data 的读位置。
		/// </summary>
		public void sendBlock(IByteBuffer data, IResponse response) {
			if (!Connected) {
				return;
			}
			int id;
			lock (responses) {
				// Wraps before overflow, so ids run from 1 to int.MaxValue and then start again at
				// 1.
				if (requestId == int.MaxValue) {
					requestId = 0;
				}
				id = ++requestId;
				responses[id] = response;
			}
			byte[] raw = data.getRawBytes();
			int pos = data.getReadPos();
			int len = data.available();
			// [module][sub][fields] becomes [module][int id][sub][fields], hence four extra bytes.
			IByteBuffer block = ByteBufferFactory.getNewByteBuffer(len + 4);
			block.writeBytes(raw, pos, 1);
			block.writeInt(id);
			block.writeBytes(raw, pos + 1, len - 1);
			send(block);
		}

		/// <summary>
		/// 收到一条消息（在 update 的线程里）：回应交给等它的 IResponse，推送交给 MessageReceivedEvent。
		/// </summary>
		public void processMessage(IByteBuffer data) {
			int pos = data.getReadPos();
			int type = data.readByte();
			if (type != 0) {
				data.setReadPos(pos);
				if (messageReceivedEvent != null) {
					messageReceivedEvent(this, data);
				}
				return;
			}
			int id = data.readInt();
			IResponse response;
			lock (responses) {
				if (responses.TryGetValue(id, out response)) {
					responses.Remove(id);
				}
			}
			// A reply with an unknown or already used id is dropped without reading further.
			if (response == null) {
				return;
			}
			short status = data.readShort();
			if (status == 200) {
				response.onSuccess(data);
			} else {
				// Rewinds over the status so onFault can read it itself.
				data.setReadPos(data.getReadPos() - 2);
				response.onFault(data);
			}
		}
	}
}
