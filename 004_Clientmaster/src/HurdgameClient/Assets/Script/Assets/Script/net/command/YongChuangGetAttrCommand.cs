/*
 * Sends header bytes 26 and 3 with the dictionary's index as one byte, showing the loading
 * indicator until a reply arrives. The reply body is never read. Success hides the indicator and
 * posts YONGCHUANG_PANEL on the POP facade, and a fault hides it after logging the server message.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.facade.data;
using game.log;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

public class YongChuangGetAttrCommand : NetBaseCommand
{

    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;

        IByteBuffer buff = this.getByteBuffer();
        buff.writeByte(26);
        buff.writeByte(3);
        // The index goes through Convert.ToInt16, so a value outside short range throws before
        // anything is sent.
        buff.writeByte(Convert.ToInt16(dic["index"]));

        this.getConnect().sendBlock(buff, new YongChuangGetAttrResponse(), 2);

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}

public class YongChuangGetAttrResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.log("jdoe YongChuangGetAttrResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {

        Log.log("jdoe YongChuangGetAttrResponse success");
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PANEL");
    }
}
