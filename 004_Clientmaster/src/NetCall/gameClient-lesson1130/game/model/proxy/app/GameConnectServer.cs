/*
 * Keeps a pool of client connections keyed by a number and sends connect, send, code-kit setup and
 * close requests to the matching one. Callers register a connection under an id first. send and
 * sendBlock default to id 2, the game server, and id 1 is the data center. Most operations ignore
 * ids that are not registered, and close removes the entry, so requests for a closed id do nothing
 * until a connection is registered again. Update drives each pooled connection's update.
 */
using System;
using game.model.net;
using game.model.net.clientconnect;
using game.net;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.log;
using game.util;
using com.game.net;
using game.model.service;

namespace game.model.proxy.app
{
    public class GameConnectServer : Proxy, IServiceManager
    {
        private Map<uint, IConnectListener> connectPool;

        public readonly uint testId = 3;
        public const uint dataCenterId = 1;
        public const uint gameServerId = 2;

        /// <summary>
        /// A scratch list that Update reuses to hold a snapshot of the pool's connections.
        /// </summary>
        private ArryList<IConnectListener> list;

        public GameConnectServer(string proxyName = null, object data = null) 
        {
            this.connectPool = new Map<uint, IConnectListener>();

            #region 配置文件
            list = new ArryList<IConnectListener>();

            base.ProxyName = game.model.proxy.ProxyName.GAMESERVER_PROXY;

            #endregion
        }

        void txtload()
        {

        }

        /// <summary>
        /// 注册 连接
        /// </summary>
        /// <param name="connect">连接对象</param>
        /// <param name="id">连接ID</param>
        public void regiestConnect(uint id, IConnectListener connect)
        {
            // Registering an id that is already present replaces the old connection without
            // closing it.
            if (this.connectPool.ContainsKey(id))
            {
                this.connectPool[id] = connect;
                return;
            }
            this.connectPool.Add(id, connect);
        }

        /// <summary>
        /// 初始化编码
        /// </summary>
        /// <param name="id">连接ID</param>
        /// <param name="kit">编码对象</param>
        public void initCodeKit(uint id, ICodeKit kit)
        {
            if (this.connectPool.ContainsKey(id))
            {
                IConnectListener c = this.connectPool[id];
                c.setCodeKit(kit);
            }
        }

        /// <summary>
        /// 向数据管理区 发送信息
        /// </summary>
        /// <param name="data">broker</param>
        /// <param name="response">返回服务器消息</param>
        public void sendBlock(IByteBuffer data, IResponse response, uint id = 2)
        {
            if (!this.connectPool.ContainsKey(id))
            {
                return;
            }
            IConnectListener c = this.connectPool[id];
            c.sendBlock(data, response);
        }

        /// <summary>
        /// 向数据管理区 发送信息
        /// </summary>
        /// <param name="data">broker</param>
        public void send(IByteBuffer data, uint id = 2)
        {

            if (!this.connectPool.ContainsKey(id))
            {
                return;
            }
            IConnectListener c = this.connectPool[id];
            c.send(data);
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="id">连接ID</param>
        /// <param name="host">ip</param>
        /// <param name="port">端口号</param>
        public void connectToServer(uint id, string host, int port)
        {
            // Unlike the other routing methods, this reads the pool without a ContainsKey check,
            // so the id must already be registered.
            IConnectListener c = this.connectPool[id];
            c.connectToServer(host, port);
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <param name="id">连接ID</param>
        public void close(uint id)
        {

            if (!this.connectPool.ContainsKey(id))
            {
                return;
            }
            IConnectListener c = this.connectPool[id];
            c.close();
            // The entry is removed after closing, so a later send, sendBlock or initCodeKit for
            // this id is ignored.
            this.connectPool.Remove(id);
        }

        #region 服务管理
        public void addService(int sid, IService service)
        {
        }
        public IService getService(int sid)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// 获得 对应连接对象
        /// </summary>
        /// <param name="id">连接ID</param>
        /// <returns>连接对象</returns>
        public IConnectListener getTheSpecialConnectListener(uint id)
        {
            if (this.connectPool.ContainsKey(id))
            {
                return this.connectPool[id];
            }
            return null;
        }

        
        public void Update()
        {
            list.Clear();

            // Walking a copy means that a connection update which registers or closes a connection
            // does not change the collection being enumerated.
            list.AddRange(this.connectPool.Values);

            foreach (IConnectListener cl in this.list)
            {
                // Exceptions from each connection are logged and caught here, so one failing
                // connection does not stop the others from updating.
                try
                {
                    if (cl != null)
                    {
                        cl.update();
                    }
                }
                catch (Exception ex)
                {
                    Log.log(ex);
                }
            }
        }
    }
}
