using System;
using com.game.net;
namespace game.net
{
	/// <summary>
	/// Besides the four callbacks, this also carries the connect, send, close and encryption
	/// operations.
	/// </summary>
	public interface IConnectListener
	{
		//连接成功建立时调用
		void connectionOpened(IConnect netconnection);
		//连接断开时调用
		void connectionClosed(IConnect netconnection);		
		//连接发生错误时调用
		void connectionError(IConnect netconnection,string msg);
		//接收到数据时调用
		void messageArrived(IConnect netconnection,IByteBuffer data);
		/// <summary>
		/// 链接服务器
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		void connectToServer(String host,int port);

		void close();
		void sendBlock(IByteBuffer data,IResponse response);
		/// <summary>
		/// 发送数据
		/// </summary>
		/// <param name="data"></param>
		void send(IByteBuffer data);
		/// <summary>
		/// 设置加密方式 1为全加密  2为只加密后八个字节包含（12个字节的包头   protocol）  
		/// </summary>
		/// <param name="c"></param>
		void setCodeKit(ICodeKit c);
		void update();
		/// <summary>
		/// The parameterless overload returns an int. The one-argument form with the same name
		/// takes a key.
		/// </summary>
		int setConnectKey();
        void setConnectKey(int key);

	}	
}
