/*
 * Turns a notification holding a QyBuBaiType into a request that starts with byte 46, followed by
 * a sub-code chosen by the type. It sends the request with a QyBuBaiResponse that knows the type,
 * so the reply can be parsed for the right request. The loading overlay is shown only when a
 * request was actually sent.
 */
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyBuBaiCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        // The body must be a game.util.Dictionary with a "type" entry, and GuWu also needs "data".
        game.util.Dictionary data = (game.util.Dictionary)notification.Body;
        QyBuBaiType type = (QyBuBaiType)data["type"];
        var buffer = getByteBuffer();
        buffer.writeByte(46);
        // Sub-codes are 1 to 5 for the first five types, then 9, 10 and 13.
        switch (type)
        {
            case QyBuBaiType.GetBoss:
                buffer.writeByte(1);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.Open:
                buffer.writeByte(2);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.Attack:
                buffer.writeByte(3);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.Chongsheng:
                buffer.writeByte(4);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.GuWu:
                buffer.writeByte(5);
                // This is an unboxing cast, so the stored value must be a boxed int; a boxed short
                // or long throws InvalidCastException. For example, index 2 sends the bytes 46, 5,
                // 2.
                int index = (int)data["data"];
                buffer.writeByte(index);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.PaiHangBang:
                buffer.writeByte(9);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.BossScene:
                buffer.writeByte(10);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            case QyBuBaiType.GetPaihang:
                buffer.writeByte(13);
                getConnect().sendBlock(buffer, new QyBuBaiResponse(type), 2);
                break;
            default:
                // Returning here skips the overlay for unknown types, so nothing waits on a reply
                // that never comes.
                return;
        }
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
