/*
 * Sends module 44 with command 1 and no payload, with YueKaResponse handling the reply. It then
 * shows the loading indicator, which that response hides again.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;

public class YueKaCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(44);
        buffer.writeByte(1);
        getConnect().sendBlock(buffer, new YueKaResponse(), 2);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, true);
    }
}
