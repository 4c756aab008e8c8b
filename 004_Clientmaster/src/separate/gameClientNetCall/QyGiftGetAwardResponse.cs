/*
 * Decodes the reply to the GetAward request from QyGiftCommand. It posts the result as QIYU_FRUSH
 * on the pop facade and then hides the loading indicator.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.util;
using game.facade;

/// <summary>
/// 奇遇 获取物品  应答
/// </summary>
public class QyGiftGetAwardResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);         
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        Dictionary dic = new Dictionary();
        bool ok = data.readBoolean();
        // On false the dictionary stays empty, so listeners still get QIYU_FRUSH but with no
        // "type" key. On true it holds the index and flag bytes in reply order, plus type
        // GetAward.
        if (ok == true)
        {
            dic["index"] = data.readByte();
            dic["flag"] = data.readByte();
            dic["type"] = QyGiftType.GetAward;
        }
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", dic);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }
}
