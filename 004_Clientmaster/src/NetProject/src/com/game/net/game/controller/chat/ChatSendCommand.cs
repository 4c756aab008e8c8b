/*
 * Sends a chat message string over connection 2 without waiting for a reply.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade.net;
using com.game.net;
using game.log;
using game.model.proxy.app;

namespace com.game.net.game.controller.chat.ChatSendCommand
{
    public class ChatSendCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(28);
            ba.writeByte(1);
            
            // The body must be a string, and writeUTF encodes it after the two leading bytes.
            string msg = (string)notification.Body;
            ba.writeUTF(msg); 
            
            ((GameConnectServer)getConnect()).send(ba, 2u);
        }
    }
}
