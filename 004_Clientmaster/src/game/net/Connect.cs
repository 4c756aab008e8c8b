/*
 * Adapts NetClient to IConnect by routing its connect, error, data and disconnect events to every
 * registered IConnectListener, in the order the listeners were added. Each instance takes a number
 * from a static counter for its log lines. Exceptions thrown by connect are reported through the
 * same error path as error events.
 */
using com.game.net;
using game.log;
using game.model;
using game.util;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
namespace game.net
{
	public class NetConnect : NetClient,IConnect 
	{
		protected int id;
		protected static int conId;
		protected int connId;//连接编号 输出看看
		protected List<IConnectListener> listenerList=new List<IConnectListener>();
		public NetConnect()
		{
			base.ConnectedEvent = new ClientEvent(connectHandler);
			base.ErrorEvent = new ClientEvent(ioErrorHandler);
			base.MessageReceivedEvent = new NetClient.MessageReceived(socketDataHandler);
			base.DisconnectEvent = new ClientEvent(closeHandler);
			// conId is shared by all instances, so the first NetConnect gets 1 and the second gets
			// 2.
			conId+=1;
			connId=conId;
		}
		public void setCodeKitValue(ICodeKit codeKey) {
			this.CodeKit=codeKey;
		}
		//连接方法
		public void connect(string host,int port)
		{
			System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
			stopwatch.Start();
			try{
				base.Connect(host, port);
			}
			catch(Exception e){
				// The exception is stored before the handler runs because ioErrorHandler reads
				// exception.Message.
				exception=e;
				ioErrorHandler(this);
			}
			stopwatch.Stop();
			// Elapsed.Milliseconds is only the millisecond part of the TimeSpan, 0 to 999, so a
			// connect taking 1.2 s logs 200.
			Log.log("connect =========== "+connId+":"+host+":"+port+"   timed: "+stopwatch.Elapsed.Milliseconds);
		}
		
		public void close()
		{
			base.Close();
		}
		
		private int getNextId(){
			// Wraps at int.MaxValue, so the id returned after int.MaxValue is 1.
			if(id==int.MaxValue)
				id=0;
			id+=1;
			return id;
		}
		public void addListener(IConnectListener connectListener){
			listenerList.Add(connectListener);
		}
		public void removeListener(IConnectListener connectListener){
			for(int i=0;i<listenerList.Count;i++){
				// Removes every occurrence; i-- after RemoveAt makes the loop recheck the element
				// that shifted into slot i.
				if(connectListener==listenerList[i])
					listenerList.RemoveAt(i--);
			}	
		}
		private void ioErrorHandler(BaseClient client)
		{
			Log.log("在netconnets里面 开始循环遍历 litener出现 连接错误 ！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
			IConnectListener i;
			for(int j=0;j<listenerList.Count;j++){
				i=listenerList[j];
				i.connectionError(this,this.exception.Message);
			}	
		}
		public void socketDataHandler(NetClient client,IByteBuffer data)
		{
			IConnectListener i;
			for(int j=0;j<listenerList.Count;j++){
				i=listenerList[j];
				i.messageArrived(this,data);
			}		
		}
		protected void connectHandler(BaseClient client)
		{
			IConnectListener i;
			for(int j=0;j<listenerList.Count;j++){
				i=listenerList[j];
				i.connectionOpened(this);
			}			
		}
		protected void closeHandler(BaseClient client)
		{
			///////////////服务器主动断线		
			IConnectListener i;
			for(int j=0;j<listenerList.Count;j++){
				i=listenerList[j];
				i.connectionClosed(this);
			}	
		}
		
		public bool connected {
			get {
				return base.Connected;
			}
		}
	}
}
