/*
 * Runs one asynchronous TCP client connection and hands its work back to a single polling thread.
 * Connect opens the socket, and the connect callback starts a receive loop. Each received chunk is
 * appended to a byte buffer and decoded by the protocol, which is given this client as its output
 * target. Decoded messages reach write, which puts them in a locked receive queue. Outgoing data
 * is encoded and queued, then sent one buffer at a time, with the send callback starting the next
 * send. Connected, disconnect and error events are queued from the I/O callbacks, and update must
 * be called regularly to run those events and hand received messages to the service.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime;
using com.game.util;
using com.game.net;
using game.util;
using game.log;

namespace com.game.net
{
    /**
     * socket基本操作类
     */
    public class BaseClient : ISession, IOutputMessage
    {

        /// <summary>
        /// Signature shared by the four event hooks; each handler receives the client that raised
        /// the event.
        /// </summary>
        public delegate void ClientEvent(BaseClient client);

        // 服务器地址
        private string address;
        // 服务器端口
        private int port;
        // socket
        private Socket socket;
        // 连接状态
        private bool conned;
        // 缓冲区
        private byte[] buff;
        // 缓冲区数据长度
        private int receiveSize = 0;
        // 协议数据缓冲
        private IByteBuffer bytesReceived;

        /// <summary>
        /// These delegates are created once in the constructor and reused for every Begin call on
        /// the socket.
        /// </summary>
        private AsyncCallback connectCallback;
        private AsyncCallback readCallback;
        private AsyncCallback sendAsyncCallback;

        // 请求协议
        protected IProtocol protocol;

        // 异步接收
        protected IService service;

        // 消息待发送队列
        private LinkedList<IByteBuffer> transfer;
        // 消息接收队列
        private LinkedList<IByteBuffer> receives;

        /// <summary>
        /// Handlers queued by the I/O callbacks, then run and removed by update; every access locks
        /// this list.
        /// </summary>
        private LinkedList<ClientEvent> events;
        private object obj;

        private ClientEvent connectedEvent;
        private ClientEvent errorEvent;
        private ClientEvent disconnectEvent;
        private ClientEvent receivedEvent;

        /// <summary>
        /// True while a BeginSend is outstanding; BeginSend checks it so that only one send is on
        /// the socket at a time, and SendCallback clears it.
        /// </summary>
        private bool sendAsyncResult;
        /// <summary>
        /// Non-null from BeginConnect until its callback finishes; Connect uses it to refuse a
        /// second connect while one is pending.
        /// </summary>
        private IAsyncResult connectAsyncResult;

        /// <summary>
        /// Last error passed to onError, kept so that error-event handlers can read it when update
        /// runs them.
        /// </summary>
        protected Exception exception;

        public BaseClient(IProtocol protocol, IService service)
        {

            this.protocol = protocol;
            this.service = service;

            // Each receive reads at most 1024 bytes, so a longer message arrives over several
            // reads and is joined in bytesReceived.
            buff = new byte[1024];
            bytesReceived = ByteBufferFactory.getNewByteBuffer();

            transfer = new LinkedList<IByteBuffer>();
            receives = new LinkedList<IByteBuffer>();

            events = new LinkedList<ClientEvent>();

            connectCallback = ConnectCallBack;
            readCallback = ReadCallback;
            sendAsyncCallback = SendCallback;

        }

        /// <summary>
        /// Only a socket that still reports connected is closed, and no disconnect event is queued
        /// here.
        /// </summary>
        public virtual void Close()
        {
            if (socket != null && socket.Connected)
            {
                Log.log("关闭socket ");
                conned = false;
                socket.Close();
            }
        }

        /**
             * 连接状态
        */
        public bool Connected
        {
            get
            {
                return conned;
            }
        }

        // 接受连接异步回调
        private void ConnectCallBack(IAsyncResult result)
        {
            // Connect sets isStartConnect and this callback clears it, so only the first callback
            // after each Connect call is handled.
            if (isStartConnect == false)
            {
                return;
            }
            isStartConnect = false;
            Log.RuntimeLog("Connect callback!---------------------------------------------------------- 2");
            // The state object is the client passed to BeginConnect; a callback carrying any other
            // client does nothing.
            BaseClient client = (BaseClient)result.AsyncState;
            if (client == this)
            {
				Log.RuntimeLog("ready on connect");
                try
                {
                    if (result != null)
                    {
                        // EndConnect throws when the connect fails, which lands in the catch and
                        // queues the error event instead of the connected event.
                        socket.EndConnect(result);
                    }
                    conned = socket.Connected;
					Log.RuntimeLog("is conned = " + conned);
                    if (conned)
                    {
                        onConnected();
                    }
                }
                catch (Exception e)
                {
                    onError(e);
                }
                // Clearing this lets a later Connect go ahead instead of throwing the in-process
                // exception.
                connectAsyncResult = null;
            }
        }

        /*
            * 处理错误消息
             */
        private void onError(Exception e)
        {
            // This runs on an I/O thread, while the handler runs later inside update and can read
            // exception then.
            exception = e;
            if (errorEvent != null)
            {
                AddEventToQueue(errorEvent);
            }
        }

        /*
            * 处理连接消息
             */
        protected virtual void onConnected()
        {
            // Reading starts before the connected event is queued, so data can arrive before the
            // handlers run; those messages wait in the receive queue until update.
            BeginRead();
            if (connectedEvent != null)
            {
                AddEventToQueue(connectedEvent);
            }
        }

        /*
             * 处理连接断开消息
             */
        protected virtual void onDisconnect()
        {
            if (disconnectEvent != null)
            {
                AddEventToQueue(disconnectEvent);
            }
        }

        /**
             * 事件：连接、断开连接和错误事件  和  线程冲突处理
             */
        public virtual void AddEventToQueue(ClientEvent e)
        {
            // Socket callback threads add here while update drains the list on the polling thread,
            // so both sides lock the same list.
            lock (events)
            {
                events.AddLast(e);
            }
        }

        // 开始异步读
        private void BeginRead()
        {
			if(DefaultCodeKit.DEBUG){
				Log.log ("BeginRead////////////////////////////////////////////");
			}
			Log.RuntimeLog ("BeginRead////////////////////////////////////////////");
            // Passing this as the state lets ReadCallback match the result to this client.
            socket.BeginReceive(buff, 0, buff.Length, SocketFlags.None, readCallback, this);
        }
        private bool isStartConnect;
        /**
             * 异步连接操作
             */
        public void Connect(string address, int port)
        {

            Log.RuntimeLog("ready " + address + " " + port + "------------------------------------------------------------------ 1");
            // The flag is set before the checks below, so it stays set even when this call returns
            // early or throws.
            isStartConnect = true;
            if (socket != null && socket.Connected)
            {
                Log.RuntimeLog("Already connect ---------------------------------------------------------------------------- -1");
                return;
            }
            Log.RuntimeLog("Fuck----1");
            // A second Connect while one is pending throws, but it first clears the pending
            // result, so the call after that goes ahead.
            if (socket != null && connectAsyncResult != null)
            {
                Log.RuntimeLog("Fuck----2");
                connectAsyncResult = null;
                throw new Exception("In process of connect... ");
            }
            if (socket != null)
            {
				Log.RuntimeLog("Try close");
                try
                {
                    if (socket.Connected)
                    {
						Log.RuntimeLog("Closing");
                        socket.Close();
                    }
                }
                catch (Exception e)
                {
					Log.RuntimeLog("close socket error:" + e);
                }
                socket = null;
				Log.RuntimeLog("close!");
            }

            // Resetting the in-flight flag and clearing the send queue drops any unsent data from
            // the old connection, and the fresh receive buffer drops any partly received bytes.
            sendAsyncResult = false;
            lock (transfer)
            {
                transfer.Clear();
            }
            bytesReceived = ByteBufferFactory.getNewByteBuffer();
            this.address = address;
            this.port = port;

            // IPAddress.Parse accepts only a numeric IPv4 or IPv6 literal and throws
            // FormatException for a host name; the socket's address family follows the parsed
            // address.
            IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(address), port);
			Log.RuntimeLog("ipe="+ipe);
            this.socket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            Log.RuntimeLog("Begin Connect and wait callback!");
            // BeginConnect returns at once, and the outcome arrives later on a thread-pool thread
            // in ConnectCallBack.
            connectAsyncResult = this.socket.BeginConnect(ipe, connectCallback, this);

        }

        // 异步读操作
        protected void ReadCallback(IAsyncResult result)
        {


            // ReadCallback runs on a thread-pool thread, not on the thread that calls update.
            BaseClient client = (BaseClient)result.AsyncState;

            if (client == this)
            {
                if (client.socket.Connected)
                {

                    try
                    {
                        // A failed receive marks the client disconnected, queues both the error
                        // and the disconnect event, and posts no further read.
                        receiveSize = socket.EndReceive(result);
                    }
                    catch (Exception e)
                    {
                        conned = false;
                        onError(e);
                        onDisconnect();
                        return;
                    }
					if(DefaultCodeKit.DEBUG){
	                    Log.log("socket.Available: " + socket.Available);
					}

                    // A zero-byte read means the peer closed its side; the socket is shut down and
                    // a disconnect event queued, and no new receive is posted, so the read loop
                    // ends.
                    if (receiveSize == 0)
                    {
                        if (conned)
                        {
                            conned = false;
                            socket.Shutdown(SocketShutdown.Both);
                            socket.Close();
                            onDisconnect();
                            return;
                        }
                    }
                    else if (receiveSize > 0)
                    {
                        // Decoding finishes before the next receive is posted, so chunks are
                        // appended to bytesReceived in arrival order.
                        onRead(receiveSize);

                        receiveSize = 0;
                        socket.BeginReceive(buff, 0, buff.Length, SocketFlags.None, readCallback, this);

                        // 数据接受完毕事件
                        if (receivedEvent != null)
                        {
                            // Unlike the other hooks, this handler runs at once on the I/O thread
                            // rather than through update.
                            receivedEvent(this);
                        }
                    }
                }
            }
        }

        /**
             * 已接受数据
             */
        protected virtual void onRead(int size)
        {
			if(DefaultCodeKit.DEBUG){
            	Log.log("received size: " + size);
			}
            // The new chunk goes after any bytes still held from earlier reads; the buffer is
            // replaced only by Connect.
            bytesReceived.writeBytes(buff, 0, size);
            if (protocol != null && bytesReceived.available() > 0)
            {
                // decode is called until it returns false, so one chunk can yield several
                // messages; the client is passed both as the session and as the output that write
                // serves.
                while (protocol.decode(this, bytesReceived, this))
                {

                }
            }
        }

        /**
             * 确保收发在同一线程
        */
        public virtual void update()
        {
            // Before the first Connect there is no socket and nothing to drain.
            if (socket == null)
            {
                return;
            }
            lock (events)
            {
                while (events.Count > 0)
                {
                    try
                    {
                        // Handlers run while events is locked; the finally removes each one even
                        // if it throws, but the exception leaves update and the remaining events
                        // wait for the next call.
                        events.First.Value(this);
                    }
                    finally
                    {
                        events.RemoveFirst();
                    }
                }
            }
			lock (receives){
				// Messages are handed on only while connected; after a drop they stay in the
				// queue.
				while (Connected && receives.Count > 0)
				{
					try
					{
						onReceive(receives.First.Value);
					}
					finally
					{
						receives.RemoveFirst();
					}
				}
			}


        }

        // 发送数据
        /**
             * 异步写操作
             */
        public virtual void send(IByteBuffer data)
        {
            // Data sent while not connected is dropped after a log line, not queued.
            if (!Connected)
            {
				Log.RuntimeLog("发送消息失败，未连接 " + address + ":" + port);
                return;
            }
            // Encoding happens outside the lock, and only queueing and starting the send are
            // serialized.
            IByteBuffer buffer = protocol.encode(this, data);
            lock (transfer)
            {
                transfer.AddLast(buffer);   //添加发送的包到这个队列中
				if(DefaultCodeKit.DEBUG){
					Log.log("add send msg: size=" + buffer.available() + "  queue=" + transfer.Count);
				}
                // BeginSend is always called with transfer locked, both here and from
                // SendCallback.
                BeginSend();
            }
        }

        private void BeginSend()
        {
			Log.RuntimeLog("BeginSend   "+( Connected && !sendAsyncResult)+"   Connected "+ Connected+ "   sendAsyncResult == null  "+ !sendAsyncResult);
			if(DefaultCodeKit.DEBUG){
				Log.log("BeginSend   "+( Connected && !sendAsyncResult)+"   Connected "+ Connected+ "   sendAsyncResult == null  "+ !sendAsyncResult);
			}
            // If a send is already in flight, the new buffer just waits in the queue, and
            // SendCallback starts it once the current send finishes.
            if (Connected && !sendAsyncResult)  //当前不是同时 发送数据给服务器
            {
                IByteBuffer datas = transfer.First.Value; //发送队列最前面的包
                Log.RuntimeLog("BeginSend size:" + datas.available());
                // 发送数据
                sendAsyncResult = true; //准备发送
                if (socket.Connected)   //有连接 可以发送数据
                {
					Log.RuntimeLog("Start Send");

                    // Sends from the buffer's read position for its available bytes, so a partly
                    // sent buffer resumes where the last send stopped.
                    socket.BeginSend(datas.getRawBytes(), datas.getReadPos(), datas.available(), SocketFlags.None, sendAsyncCallback, this);  //发送 包到服务器 设置回调
                } else{
                    conned = false;
                    socket.Close();
                }

            }
        }

        // 发送回调函数
        private void SendCallback(IAsyncResult result)
        {
            BaseClient client = (BaseClient)result.AsyncState;
            if (client == this && client.socket.Connected)
            {
                Log.RuntimeLog("SendCallBack");
                try
                {
                    IByteBuffer messages;
                    int length;
                    int size;
                    lock (transfer)
                    {

                        // The head of the queue is the buffer whose send just completed, since
                        // only one send is outstanding at a time.
                        messages = transfer.First.Value;
                        length = client.socket.EndSend(result);
						if(DefaultCodeKit.DEBUG){
                        	Log.log("EndSend  size " + length + "/" + messages.available());
						}
                        if (length > 0)
                        {
                            size = messages.available();
                            sendAsyncResult = false;
                            if (length >= size)
                            {
                                // When the whole buffer went out, it is removed and the next
                                // queued buffer, if any, is started at once.
                                messages.setReadPos(messages.getReadPos() + length);
                                this.transfer.RemoveFirst(); //上一个包发送完了  移除
                                if (this.transfer.Count > 0) //判断 包 队列 中是否还有包
                                {
                                    //继续发送包
                                    BeginSend();
                                    return;
                                }

                            }
                            else
                            {
                                // Example: a buffer with 100 bytes available has only 60 sent; its
                                // read position moves 60 ahead, leaving 40, and BeginSend sends
                                // those 40 before any later buffer.
                                messages.setReadPos(messages.getReadPos() + length);
                                //继续发送包
                                BeginSend();
                                return;
                            }
                        }
                        else
                        {
							Log.log("发送失败！！！！" + address + ":" + port);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed send clears the in-flight flag and queues the error event, and the
                    // buffer stays at the head of the queue.
                    Log.log(e);
                    sendAsyncResult = false;
                    onError(e);
                }
            }
            else
            {
				// A callback for another client, or one that arrives after the socket stopped
				// reporting connected, only clears the in-flight flag.
				Log.log("无效的发送回调");
                sendAsyncResult = false;
            }
        }


        public bool isClosed()
        {
            return (!Connected);
        }

        /*
             * 附属对象
             */
        public void attach(Object obj)
        {
            // Holds one object of the caller's choosing; attaching again replaces it.
            this.obj = obj;
        }

        public Object attachment()
        {
            return obj;
        }
        /*
             * 服务
             */
        public IService Service
        {
            get
            {
                return service;
            }
            set
            {
                // onReceive passes every message to this service, so it must be set before
                // messages arrive.
                service = value;
            }
        }

        public IProtocol Protocol
        {
            get
            {
                return protocol;
            }
            set
            {
                protocol = value;
            }
        }

        /// <summary>
        /// Connected, disconnect and error handlers are queued and run inside update, while the
        /// received handler is called directly from the read callback.
        /// </summary>
        public ClientEvent ConnectedEvent
        {
            get
            {
                return connectedEvent;
            }
            set
            {
                connectedEvent = value;
            }
        }

        public ClientEvent DisconnectEvent
        {
            get
            {
                return disconnectEvent;
            }
            set
            {
                disconnectEvent = value;
            }
        }

        public ClientEvent ReceivedEvent
        {
            get
            {
                return receivedEvent;
            }
            set
            {
                receivedEvent = value;
            }
        }

        public ClientEvent ErrorEvent
        {
            get
            {
                return errorEvent;
            }
            set
            {
                errorEvent = value;
            }
        }

        /**
          * 返回IP地址
         */
        public string getAddress()
        {
            return address;
        }

        /**
             * 返回端口号
         */
        public int getPort()
        {
            return port;
        }

        /*
             * 写入协议
             */
        public void write(IByteBuffer msg)
        {
            // Receives each decoded message on the I/O thread, while update drains the same queue
            // on the polling thread, so both lock it.
            lock (receives)
            {
                receives.AddLast(msg);
            }
        }

        protected virtual void onReceive(IByteBuffer msg)
        {
			Log.RuntimeLog("BaseClient onReceive!");
            // By default the message goes to the service on the update thread; subclasses can
            // override this.
            service.processMessage(msg);
        }
    }

}
