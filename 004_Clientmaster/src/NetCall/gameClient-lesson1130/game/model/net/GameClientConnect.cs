/*
 * Wraps one NetConnect, listens to its events, sends each incoming message to a service chosen by
 * its first byte, and keeps the link alive with a ping. A System.Timers timer fires every 3000 ms
 * on a pool thread. Each tick has PingDCResponse count one outstanding ping and then sends a
 * one-byte payload, and each reply lowers that count again. connectionOpened rebuilds and starts
 * the timer; StopPing, close, connectionClosed and connectionError stop it and set it to null, so
 * pings run only from a successful open until the next shutdown. Subclasses override the
 * connection callbacks to add handshakes and messages.
 */
using System; 
using System.Collections.Generic; 
using game.log; 
using com.game.net; 
using game.net; 
using System.Timers; 
using game.model.service; 
using game.model.proxy.roles;
using game.util; 

namespace game.model.net
{
    public class GameClientConnect : IConnectListener
    {
        protected Dictionary dic = new Dictionary();
        protected NetConnect connect;
        protected string host;
        protected int port;
        protected ServiceManager serviceManager;
        /// <summary>
        /// Ping timer; it is null whenever pinging is stopped, which connectionOpened checks before
        /// it builds a new one.
        /// </summary>
        private Timer timer;

        private int connectKey;

        public GameClientConnect(string name)
        {
            this.name = name;
            connect = new NetConnect();
            connect.addListener(this);
            serviceManager = new ServiceManager();
            initService();

            if (timer!=null)
            {
                timer.Stop();
                timer = null;
            }
            //开启PING
            timer = new Timer(pingTime);
            // The constructor only sets up this timer and never starts it; pinging begins when
            // connectionOpened starts its own timer.
            timer.Elapsed += new ElapsedEventHandler(sendPing);
            timer.AutoReset = true;

            // The ping payload is the single byte 1, written once here and sent again on every
            // tick. Field initialisers run before the constructor body, so pingData already exists
            // at this point.
            pingData.writeByte((byte)1);
           
        }
        protected IByteBuffer pingData = ByteBufferFactory.getNewByteBuffer();

        protected void sendPing(System.Object source, ElapsedEventArgs e)
        {
            // The count comes before the send. run raises the missed-ping count and, once it
            // passes 2, stops this timer and may start reconnection.
            PingDCResponse.getSelf().run(this);
            this.sendBlock(pingData, PingDCResponse.getSelf());
        }

        public void StopPing()
        {
            log(this.name + "服务器收到 停止ping通知 ");
            if (this.timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                timer = null;                
            }
        }

        private const int pingTime = 3000;

        public void setCodeKit(ICodeKit c)
        {
            this.connect.setCodeKitValue(c);
        }

        public ServiceManager getServiceManager()
        {
            return this.serviceManager;
        }

        public void connectToServer(string host, int port)
        {
            log("connect to " + host + ":" + port);            
            this.host = host;
            this.port = port;
            connect.connect(host, port);
        }

        public static void log(string msg)
        {
            Log.log(msg);
        }

        public void close()
        {
            string logstr = "前台close :" + host + " : " + port;
            log(logstr);
            // Stopping the ping before closing keeps later ticks from counting unanswered pings on
            // a connection that was closed on purpose.
            if (timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                timer = null;                
            }
            connect.close();
        }

        public void send(IByteBuffer data)
        {
            // Data sent while the socket is not connected is dropped without an error; sendBlock
            // below makes no such check.
            if (!connect.connected)
            {
                return;
            }
            ((BaseClient)connect).send(data);
        }
        
        public void initService()
        {

        }

        string name;
        public virtual void connectionOpened(IConnect netconnection)
        {

            log("连接成功了+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + name + "重新设置ping");

           
            string logstr = "connect success " + host + ":" + port;
            
            log(logstr);
            // Both branches end with a fresh auto-reset 3000 ms timer. The old timer is stopped
            // first so two timers never send pings at once.
            if (timer == null)
            {                
                //开启PING   
                timer = new Timer(pingTime);
                timer.Elapsed += new ElapsedEventHandler(sendPing);
                timer.AutoReset = true;
                timer.Start();
            }
            else
            {
                timer.Stop();
                timer = new Timer(pingTime);
                timer.Elapsed += new ElapsedEventHandler(sendPing);
                timer.AutoReset = true;
                timer.Start();
            }


            // A successful open clears the camp-switch and line-switch flags, which
            // JionGameDCResponse sets before it asks for a new connection.
            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
           
        }
        
        public virtual void connectionClosed(IConnect netconnection)
        {
            log(name + "出现连接关闭，关闭ping");
            if (timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                timer = null;
            }
        }
        
        public virtual void connectionError(IConnect netconnection, string msg)
        {

            log(name + "出现连接错误 关闭ping+++++++++++++++++++++++++++++++++++++++++++++");

            log(name + "出现连接错误 关闭ping+++++++++++++++++++++++++++++++++++++++++++++");
            if (timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                timer = null;
            }
                 
            string logstr = "connect to " + host + ":" + port + " error\ndetail :" + msg; ;
               
            log(logstr);

        }

        public virtual void messageArrived(IConnect netconnection, IByteBuffer data)
        {
            // The first byte of every message picks the service, and the rest of the buffer,
            // already read past that byte, is passed on. A message whose id has no registered
            // service is dropped.
            int serviceId = data.readByte();
            onReceive(serviceId, data);
        }

        private void onReceive(int serviceId, IByteBuffer data)
        {
            IService service = serviceManager.getService(serviceId);
            if (service != null)
            {
                service.processMessage(data);
            }
        }

        public void sendBlock(IByteBuffer data, IResponse response)
        {
                this.connect.sendBlock(data, response);
        }        

        public virtual void update()
        {
            ((BaseClient)this.connect).update();
        }

        

        public int setConnectKey()
        {
            return connectKey;
        }

        public void setConnectKey(int key)
        {
            connectKey = key;
        }
    }
}
