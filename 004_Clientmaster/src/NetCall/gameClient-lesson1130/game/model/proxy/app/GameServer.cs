/*
 * Proxy under the GAMESERVER_PROXY name that owns a single GameClientConnect and passes sends,
 * connects, closes and service lookups straight to it. It starts with a GameDataConnect;
 * newConnect puts a GameServerConnect in its place, and all later calls go to that new object.
 */
using game.net;
using PureMVC.Patterns;
using game.util;
using game.model.net;
using game.log;
using com.game.net;
using game.model.net.clientconnect;
namespace game.model.proxy.app
{
    public class GameServer: Proxy, game.model.service.IServiceManager
    {
        protected GameClientConnect connect;
        public GameServer()
        {
            base.ProxyName = game.model.proxy.ProxyName.GAMESERVER_PROXY;
            connect = new GameDataConnect("GameServer构造函数");
            
            txtload();
        }
        void txtload()
        {
          
        }


        /// <summary>
        /// 向数据管理区 发送数据
        /// </summary>
        /// <param name="data">发送数据</param>
        /// <param name="response">返回响应</param>
        public void sendBlock(IByteBuffer data, IResponse response)
        {
            this.connect.sendBlock(data, response);
        }

        /// <summary>
        /// 向数据管理区 发送数据
        /// </summary>
        /// <param name="data">发送数据</param>
        public void send(IByteBuffer data)
        {
            this.connect.send(data);
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="host">ip</param>
        /// <param name="port">端口号</param>
        public void connectToServer(string host, int port)
        {
            this.connect.connectToServer(host, port);
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void close()
        {
            this.connect.close();
        }

        #region 服务管理

        /// <summary>
        /// 添加服务
        /// </summary>
        /// <param name="id"></param>
        /// <param name="service"></param>
        public void addService(int id, IService service)
        {
            // Services live in the current connection's ServiceManager. Services added before
            // newConnect stay with the replaced connection, and getService on the new one will not
            // find them.
            this.connect.getServiceManager().addService(id, service);
        }

        /// <summary>
        /// 获取对应服务
        /// </summary>
        /// <param name="id">服务ID</param>
        /// <returns>服务</returns>
        public IService getService(int id)
        {
            return this.connect.getServiceManager().getService(id);
        }
        #endregion

        /// <summary>
        /// 窗口log
        /// </summary>
        /// <param name="msg">输出消息</param>
        protected void log(string msg)
        {
        }

        public void newConnect()
        {
            // The previous connection is only replaced here, not closed. The new one does not
            // connect until connectToServer is called.
            connect = new GameServerConnect("newConnect()");
        }
    }
}
