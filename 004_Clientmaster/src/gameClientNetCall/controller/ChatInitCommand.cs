/*
 * Sends a chat request with second byte 2 (ChatSendCommand uses 1) without waiting for a reply,
 * then hides the loading indicator right after sending.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using game.controller;
using game.facade.net;
using game.facade;
using game.model.proxy.app;

public class ChatInitCommand : NetBaseCommand
{
    override public void execute(INotification notification)
    {
        IByteBuffer ba = getByteBuffer();
        ba.writeByte(28);

        ba.writeByte(2);
        ((GameConnectServer)getConnect()).send(ba, 2u);

        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as GameFacade).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
