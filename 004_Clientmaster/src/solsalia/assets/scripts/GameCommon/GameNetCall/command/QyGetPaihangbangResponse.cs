/*
 * Reads a ranking reply into a PaihangbangInfo, sends it as QIYU_FRUSH tagged
 * QyGiftType.GetPaiHangBang, and hides the loading overlay. On fault, only the overlay is hidden.
 */
using System.Collections.Generic;
using game.facade;
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class QyGetPaihangbangResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");

        PaihangbangInfo info = new PaihangbangInfo();
        // The ranking is read before the awards, in the order the reply is laid out.
        info.bytesRead(data);
        info.bytesReadAward(data);

        game.util.Dictionary b = new game.util.Dictionary();
        b["data"] = info;
        b["type"] = QyGiftType.GetPaiHangBang;
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", b);
        // The overlay is hidden after the listeners run, which is the reverse of QiYuResponse.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
