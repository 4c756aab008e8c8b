/*
 * Sends a module-31 request whose command byte follows the body's QyProtectType: 1 for Open, 2 for
 * QuGan, whose reply QyProtectBattleResponse parses as a battle, and 3 for GetAward. No other body
 * fields are written. The loading indicator is shown after sending.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.facade;

public class QyProtectCommand : game.controller.NetBaseCommand
{    
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        QyProtectType type = (QyProtectType)dic["type"];
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(31);
        switch (type)
        {
            case QyProtectType.Open:
                buffer.writeByte(1);
                getConnect().sendBlock(buffer, new QyProtectOpenResponse(type), 2);
                break;
            case QyProtectType.QuGan:
                buffer.writeByte(2);
                getConnect().sendBlock(buffer, new QyProtectBattleResponse(), 2);
                break;
            case QyProtectType.GetAward:
                buffer.writeByte(3);             
                getConnect().sendBlock(buffer, new QyProtectGetAwardResponse(), 2);
                break;
        }

        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, true);
    }

}
