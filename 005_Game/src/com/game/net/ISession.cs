namespace com.game.net
{
	/// <summary>
	/// 一条连接（BaseClient），交给协议编解码时作为上下文。
	/// </summary>
	public interface ISession
	{
	}
}
