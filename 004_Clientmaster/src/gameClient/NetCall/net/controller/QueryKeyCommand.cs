/*
 * Sends a one-byte handshake request, the single byte 5, on the connection whose id arrives in the
 * notification body, then logs that id.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Interfaces;
 
 
namespace game.controller.net {
    public class QueryKeyCommand : NetBaseCommand {

        public override void execute( INotification notification ) {
            // Unboxing needs an exact uint, so a body holding a boxed int throws
            // InvalidCastException.
            uint connectId = (uint)notification.Body;
            IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer();
            buffer.writeByte( 5 );

            getConnect().send( buffer, connectId );
            Log.LogError( " QueryKeyCommandQueryKeyCommand我要和和服务器握手>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + connectId );
        }
    }
}
