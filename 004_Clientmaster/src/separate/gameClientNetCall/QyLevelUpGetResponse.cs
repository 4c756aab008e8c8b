/*
 * Reply handler for the Get request that QyLevelUpOpenCommand builds. It is created with the
 * requested level and the request type. On success it pairs that level with a state byte from the
 * reply in a one-entry Dictionary<int,int>, and posts it as QIYU_FRUSH together with the type.
 */
using System.Collections.Generic;
using com.game.net;
using game.model;
using game.log;
using game.facade;

/// <summary>
/// 点击领取按钮 获取物品应答
/// </summary>
public class QyLevelUpGetResponse : BaseResponse
{
    int _index;
    QyLevelUpType _type;

    public QyLevelUpGetResponse(int index,QyLevelUpType type)
    {
        _index = index;
        _type = type;
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log("dev QyLevelUpGetResponse error!!!!!!!!!!\n" + game.util.LanguageKit.getLanguageReponse(data));
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("dev QyLevelUpGetResponse success");
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // The leading short is read only to move past it; its value is not used.
        short len = data.readShort();
        int state = data.readByte();        
        // Example: level 5 with state byte 1 gives the dictionary {5: 1}.
        dic.Add(_index,state);
        Log.log("index:" + _index + "   state:" + state);
        game.util.Dictionary d = new game.util.Dictionary();
        d["data"] = dic;
        d["type"] = _type;
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
    }
}
