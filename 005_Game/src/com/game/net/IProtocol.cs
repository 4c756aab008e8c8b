namespace com.game.net
{
	/// <summary>
	/// 协议：把一条消息编成帧，从接收缓冲中解出帧。
	/// </summary>
	public interface IProtocol
	{
		// 返回新的帧缓冲，不移动 data 的读位置
		IByteBuffer encode(ISession session, IByteBuffer data);

		// 解出一帧交给 output 并返回 true；数据不足一帧时返回 false
		bool decode(ISession session, IByteBuffer buffer, IOutputMessage output);
	}
}
