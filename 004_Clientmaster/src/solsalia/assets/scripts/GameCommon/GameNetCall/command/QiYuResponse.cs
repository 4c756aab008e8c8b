/*
 * Parses the reply to QiYuCommand into a map of QiYuItem keyed by id and hands it to the popup
 * facade as QIYU_OPEN. Success and fault both hide the loading overlay that the command showed. On
 * fault, no QIYU_OPEN is sent.
 */
using System.Collections.Generic;
using game.facade;
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class QiYuResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "rowan QiYuResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data) });
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log(new object[] { "rowan QiYuResponse success" });
        Dictionary<string, QiYuItem> dic = new Dictionary<string, QiYuItem>();
        // The count byte is followed by that many records.
        int num = data.readByte();
        Log.log(new object[] { "QiYuResponse   " + num });
        for (int i = 0; i < num; i ++)
        {
            QiYuItem item = new QiYuItem();
            // Each record is read as string, int, bool, int, in this order.
            item.id = data.readUTF();
            item.time = data.readInt();
            item.hasActive = data.readBoolean();
            item.weight = data.readInt();
            // Add throws on a repeated id, which would stop parsing before the overlay is hidden.
            dic.Add(item.id, item);
        }

        game.util.Dictionary b = new game.util.Dictionary();
        b["data"] = dic;
        // The overlay is hidden before listeners of QIYU_OPEN run.
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_OPEN", b);
    }
}
