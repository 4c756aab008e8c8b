/*
 * Sends a request with one disciple id and waits for the blocking reply. On success the int the
 * reply carries is forwarded to DiZi_FACADE as HunPoZhaoMu_Success, and on failure Return_Failure
 * is sent.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade;
using game.facade.net;
using game.log;
using com.game.net;
using game.facade.data;
using game.model.proxy;
using game.model.proxy.app;

namespace com.game.net.game.controller.DiZi
{
    public class HunPoZhaoMuCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(9);
            ba.writeByte(4);
            // The body must be a boxed int, or unboxing throws InvalidCastException.
            int diZiId = (int)notification.Body;
            ba.writeInt(diZiId);
            ((GameConnectServer)getConnect()).sendBlock(ba, new HunPoZhaoMuResponse(), 2u);
        }
    }

    public class HunPoZhaoMuResponse : BaseResponse
    {
        override public void onFault(IByteBuffer data)
        {
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("Return_Failure");
        }

        override public void onSuccess(IByteBuffer data)
        {
            // The id sent in the notification comes from the reply, not from the request.
            int diZiId = data.readInt();
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("HunPoZhaoMu_Success", diZiId);
        }
    }
}
