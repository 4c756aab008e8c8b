/*
 * Handles the reply to a sell request. On failure it shows the returned message in a system window
 * and hides the loading indicator.
 */
using PureMVC.Patterns;
using game.model.proxy;
using game.util;
using game.log;
using com.game.net.game.model.response.Equip;
using com.game.net;
using game.facade.net;
using game.facade.data;
using game.controller;
using game.facade;

public class EquipSellResponse : BaseResponse
{

    override public void onFault(IByteBuffer data)
    {
        // LanguageKit reads the message out of the fault buffer, and NoticeManager displays it.
        LanguageData lanPac = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(lanPac);
        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as GameFacade).SendNotification("SHOW_HIDE_LOADING", false);
    }
    override public void onSuccess(IByteBuffer data)
    {
    }

}
