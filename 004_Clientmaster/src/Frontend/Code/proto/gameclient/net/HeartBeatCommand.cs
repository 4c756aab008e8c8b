/*
 * Writes the int 1 into a new buffer and sends it through the game connection with no response
 * handler.
 */
using PureMVC.Interfaces;
using com.game.net;
using game.model.proxy;
using game.util;

namespace game.controller.net
{
    public class HeartBeatCommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer byteBuffer = ByteBufferFactory.getNewByteBuffer();
            byteBuffer.writeInt(1);
            getConnect().send(byteBuffer, 2);
        }

    }
}
