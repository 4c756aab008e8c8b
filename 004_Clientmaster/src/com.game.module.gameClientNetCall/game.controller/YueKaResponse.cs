using game.log;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model;
using game.windows.npc;
using game.windows.hun;
using com.game.common.game.model.vo.equip;
using game.windows.lifeSkills;
using game.model.skill;
using game.util;


using game.model.vo;
using com.game.manager;
using game.model.Level;
using com.game.Public.Message;
using game.modules.vip.model;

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
        bool ok = data.readBoolean();
        PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("YUEKA", ok);
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
    }
}
