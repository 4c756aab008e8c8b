/*
 * Handles the reply to the Open request from QyGiftCommand: a leading boolean, then on true a
 * QyGiftInfo filled from the remaining bytes. That QyGiftInfo is posted as QIYU_FRUSH with type
 * Open.
 */
using System.Collections.Generic;
using com.game.net;
using game.log;
using game.model;
using game.util;
using game.facade;

/// <summary>
/// 打开奇遇礼包  应答
/// </summary>
public class QyGiftOpenResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);         
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        bool ok = data.readBoolean();
        // Unlike the GetAward reply, a false result sends no QIYU_FRUSH at all; only the loading
        // indicator is hidden.
        if (ok == true)
        {
            QyGiftInfo info = new QyGiftInfo();
            info.bytesRead(data);
            Dictionary dic = new Dictionary();
            dic["data"] = info;
            dic["type"] = QyGiftType.Open;
            PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", dic);
        }
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }
}
