/*
 * Builds requests that start with byte 45 and are followed by 1, 2 or 3 for Open, JoinTheBattle or
 * Refresh. Each of these shows the loading overlay and then sends the request with a
 * QyDasheResponse carrying the type. Any other type sends nothing and leaves the overlay alone.
 */
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyDasheCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        game.util.Dictionary data = (game.util.Dictionary)notification.Body;
        QyDasheType type = (QyDasheType)data["type"];
        var buffer = getByteBuffer();
        buffer.writeByte(45);
        switch (type)
        {
            case QyDasheType.Open:
                buffer.writeByte(1);
                // Here the overlay is shown before sending, unlike QyBuBaiCommand, which shows it
                // after the send.
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                break;
            case QyDasheType.JoinTheBattle:
                buffer.writeByte(2);
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                break;
            case QyDasheType.Refresh:
                buffer.writeByte(3);
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
                getConnect().sendBlock(buffer, new QyDasheResponse(type), 2);
                break;
            // The buffer taken above is simply dropped.
            default:
                break;
        }
        
    }
}
