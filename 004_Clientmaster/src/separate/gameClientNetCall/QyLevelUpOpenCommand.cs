/*
 * Sends a module-25 request chosen by the body's "type". Open uses command 9 with a
 * QyLevelUpOpenResponse. Get uses command 7 plus the "lv" byte, with a QyLevelUpGetResponse that
 * keeps that level. The loading indicator is shown after sending.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.facade;

/// <summary>
///  奇遇 晋升 打开界面 
/// </summary>
public class QyLevelUpOpenCommand : game.controller.NetBaseCommand
{
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        QyLevelUpType type = (QyLevelUpType)dic["type"];
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(25);
        switch (type)
        {
            case QyLevelUpType.Open:
                buffer.writeByte(9);
                getConnect().sendBlock(buffer, new QyLevelUpOpenResponse(type),2);
                break;
            case QyLevelUpType.Get:
                buffer.writeByte(7);
                // Convert.ToInt16 accepts the level boxed as any numeric type or numeric string,
                // and throws OverflowException outside the short range.
                buffer.writeByte(Convert.ToInt16(dic["lv"]));
                getConnect().sendBlock(buffer, new QyLevelUpGetResponse(Convert.ToInt16(dic["lv"]),type),2);
                break;
        }
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, true);
    }
}
