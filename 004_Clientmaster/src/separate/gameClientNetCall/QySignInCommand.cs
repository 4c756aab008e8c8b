/*
 * Sends a module-25 request, the same module byte as QyLevelUpOpenCommand, chosen by the body's
 * QySignInType. Open uses command 10 and Sign uses command 4, and each sends blocking with its own
 * response. The loading indicator is shown afterwards.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.facade;

public class QySignInCommand : game.controller.NetBaseCommand
{
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        QySignInType type = (QySignInType)dic["type"];
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(25);
        switch (type)
        {
            case QySignInType.Open:
                buffer.writeByte(10);
                getConnect().sendBlock(buffer, new QySignInOpenResponse(type), 2);
                break;
            case QySignInType.Sign:
                buffer.writeByte(4);
                // The index byte is optional: without an "index" key the Sign request goes out as
                // just 25 and 4.
                if (dic.ContainsKey("index"))
                {
                    int _index = (int)dic["index"];
                    log("签到 的 _index》》》" + _index);
                    buffer.writeByte(_index);
                }
                getConnect().sendBlock(buffer, new QySignInSignResponse(type),2);
                break;
        }
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, true);
    }
}
