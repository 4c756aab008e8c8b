/*
 * Handles the reply to the GetAward request from QyProtectCommand. Both outcomes only hide the
 * loading indicator, and the reply body is never read.
 */
using com.game.net;
using game.log;
using game.util;
using game.facade;

public class QyProtectGetAwardResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }
}
