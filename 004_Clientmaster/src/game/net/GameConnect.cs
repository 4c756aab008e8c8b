/*
 * Socket preset to IPv4 TCP stream mode by its constructor, typed as IConnect so it can stand in
 * for other connections.
 */
using com.game.net;
using System.Net.Sockets;
namespace game.net
{
	public class GameConnect:Socket,IConnect
	{
		public GameConnect():base(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp){}
		#region IConnect 成员

		public void send(IByteBuffer data)
		{
		}
		public void addListener(IConnectListener connectListener)
		{
		}
		public void removeListener(IConnectListener connectListener)
		{
		}
		#endregion
	}
}
