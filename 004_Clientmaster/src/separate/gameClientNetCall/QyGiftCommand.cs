/*
 * Builds a module-44 request whose second byte depends on the body's "type": 2 plus the "id"
 * string for Open, 3 plus the id and an "index" byte for GetAward, or 4 alone for GetPaiHangBang.
 * Each case sends blocking with its own response class. The loading indicator is then shown, and
 * the Open and GetAward responses hide it again.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;

/// <summary>
/// 骑御 有礼
/// </summary>
public class QyGiftCommand : game.controller.NetBaseCommand
{
    
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary)notification.Body;
        QyGiftType type = (QyGiftType)dic["type"];
        IByteBuffer buffer = getByteBuffer();
        string id = "";
        buffer.writeByte(44);
        switch (type)
        {
            case QyGiftType.Open:
                buffer.writeByte(2);
                // ToString lets the id be boxed as any type; for example, a long 1001 goes out as
                // the string "1001".
                id = dic["id"].ToString();
                buffer.writeUTF(id);               
                getConnect().sendBlock(buffer, new QyGiftOpenResponse(),2);
                break;
            case QyGiftType.GetAward:
                buffer.writeByte(3);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                // The index must be boxed as an int for this cast, and it is written as a single
                // byte.
                int index = (int)dic["index"];
                buffer.writeByte(index);
                getConnect().sendBlock(buffer, new QyGiftGetAwardResponse(),2);
                break;
            case QyGiftType.GetPaiHangBang:
                buffer.writeByte(4);
                getConnect().sendBlock(buffer, new QyGetPaihangbangResponse(),2);
                break;
        }
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, true);
    }
}
