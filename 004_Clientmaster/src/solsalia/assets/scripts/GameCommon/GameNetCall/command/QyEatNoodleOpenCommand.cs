/*
 * Sends noodle requests with first byte 25, which is the same first byte QiYuCommand uses. Open
 * adds byte 8, and Eat adds byte 3 plus an index byte. Each request gets a response object that
 * knows its type, and Eat's response also keeps the index. The loading overlay is shown once the
 * switch ends.
 */
using System;
using System.Collections.Generic;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyEatNoodleOpenCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        game.util.Dictionary data = (game.util.Dictionary)notification.Body;
        QyEatNoodleType type = (QyEatNoodleType)data["type"];
        var buffer = getByteBuffer();
        buffer.writeByte(25);

        switch (type)
        {
            case QyEatNoodleType.Open:
                buffer.writeByte(8);
                getConnect().sendBlock(buffer, new QyEatNoodleOpenResponse(type), 2);

                break;
            case QyEatNoodleType.Eat:
                buffer.writeByte(3);
                // Convert.ToInt16 throws OverflowException outside the short range. For example,
                // index 4 sends the bytes 25, 3, 4.
                buffer.writeByte(Convert.ToInt16(data["index"]));
                // The same index is passed to the response, so the reply is filed under the right
                // slot.
                getConnect().sendBlock(buffer, new QyEatNoodleEatResponse(Convert.ToInt16(data["index"]), type), 2);
                break;
            default:
                break;
        }
        // This runs after the switch for every type.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
