/*
 * Handles the reply to the request that YueKaCommand sends. On success it reads one boolean and
 * forwards it to the VIP_FACADE facade as a YUEKA notification. On either success or fault it
 * hides the loading indicator.
 */
using game.log;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model;
using com.game.common.game.model.vo.equip;
using game.util;


using game.model.vo;

public class YueKaResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);         
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        // The reply body is a single boolean, and nothing after it is read.
        bool ok = data.readBoolean();
        PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("YUEKA", ok);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
    }
}
