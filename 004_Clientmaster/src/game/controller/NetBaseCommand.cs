/*
 * Base class for the network commands. It hands them the game-server proxy from NetFacade and a
 * byte buffer from ByteBufferFactory, and has an empty execute for subclasses to override.
 */
using PureMVC.Interfaces;
using com.game.net;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.util;

namespace game.controller
{
    public class NetBaseCommand : GameBaseCommand
    {
        override public void execute(INotification notification)
        {
        }

        public GameConnectServer getConnect()
        {
            // The cast throws if the proxy registered under GAMESERVER_PROXY is not a
            // GameConnectServer.
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }

        public IByteBuffer getByteBuffer()
        {
            return ByteBufferFactory.getNewByteBuffer();
        }
    }
}
