namespace com.game.net
{
	/// <summary>
	/// 服务：处理一条收到的消息（推送按服务号分给它）。
	/// </summary>
	public interface IService
	{
		void processMessage(IByteBuffer data);
	}
}
