namespace com.game.net
{
	/// <summary>
	/// 解出的一条消息交给它（BaseClient 放入接收队列）。
	/// </summary>
	public interface IOutputMessage
	{
		void write(IByteBuffer msg);
	}
}
