using com.game.net;
namespace game.net
{
	/// <summary>
	/// NetConnect implements this and calls listeners in the order they were added.
	/// </summary>
	public interface IConnect
	{
		/// <summary>
		/// 发送数据
		/// </summary>
		/// <param name="data"></param>
		void send(IByteBuffer data);
		/// <summary>
		/// 添加网络监听
		/// </summary>
		/// <param name="connectListener"></param>
		void addListener(IConnectListener connectListener);
		/// <summary>
		/// 移除网络监听
		/// </summary>
		/// <param name="connectListener"></param>
		void removeListener(IConnectListener connectListener);
	}	
}
