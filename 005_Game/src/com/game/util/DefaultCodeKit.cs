using System.Text;
using com.game.net;

namespace com.game.util
{
	/// <summary>
	/// 默认编码器：按密钥字节循环异或，编码与解码相同。
	/// 密钥和 NetClient.DEFAULT_CODEKEY 都是 ASCII，编码后的密钥仍是 ASCII，可以作 UTF 传。
	/// </summary>
	public class DefaultCodeKit : ICodeKit
	{
		// 打开后 BaseClient 打印收发细节
		public static bool DEBUG = false;

		private string key;

		public DefaultCodeKit(string key) {
			this.key = key;
		}

		/// <summary>
		/// 编码 bytes[start, end)，再调一次即还原。
		/// </summary>
		public static void coding(byte[] bytes, int start, int end, string key) {
			if (string.IsNullOrEmpty(key)) {
				return;
			}
			byte[] k = Encoding.UTF8.GetBytes(key);
			for (int i = start; i < end; i++) {
				bytes[i] = (byte)(bytes[i] ^ k[(i - start) % k.Length]);
			}
		}

		public static sbyte[] toSbytes(byte[] bytes) {
			sbyte[] s = new sbyte[bytes.Length];
			for (int i = 0; i < bytes.Length; i++) {
				s[i] = (sbyte)bytes[i];
			}
			return s;
		}
	}
}
