/*
 * Handles the reply to an Eat request from QyEatNoodleOpenCommand. The index and type captured at
 * send time are combined with one byte and one int read from the reply, and the result is sent as
 * QIYU_FRUSH. On fault, only the loading overlay is hidden.
 */
using System.Collections.Generic;
using game.facade;
using game.log;
using game.util;
using PureMVC.Patterns;
using com.game.net;

public class QyEatNoodleEatResponse : BaseResponse
{
    private int _index;
    private QyEatNoodleType _type;
    /// <summary>
    /// The index is kept here because the reply byte is stored under it.
    /// </summary>
    public QyEatNoodleEatResponse(int index, QyEatNoodleType type)
    {
        _index = index;
        _type = type;
    }
    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "rowan QyEatNoodleEatResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data) });
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        // The byte is read here, before the int below, to match the reply layout; the result is a
        // one-entry map.
        dict.Add(_index, data.readByte());

        Log.log(new object[] { "index:" + _index });

        game.util.Dictionary b = new game.util.Dictionary();
        b["data"] = dict;
        // The type lets QIYU_FRUSH listeners tell this payload from others.
        b["type"] = _type;
        b["TiliUpValue"] = data.readInt();

        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", b);
    }
}
