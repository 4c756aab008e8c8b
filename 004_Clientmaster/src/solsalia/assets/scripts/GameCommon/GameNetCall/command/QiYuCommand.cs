/*
 * Sends a two-byte request (25, 1) that QiYuResponse answers, and shows the loading overlay.
 */
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QiYuCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        var buffer = getByteBuffer();
        buffer.writeByte(25);
        buffer.writeByte(1);
        // QiYuResponse hides the overlay again on success or fault.
        getConnect().sendBlock(buffer, new QiYuResponse(), 2);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
