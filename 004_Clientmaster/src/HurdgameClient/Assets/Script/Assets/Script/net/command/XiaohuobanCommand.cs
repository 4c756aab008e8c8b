/*
 * Sends a request with header bytes 9 and 32 and the index and objectId ints from the
 * notification's dictionary. A fault shows the server's language message in a system window. A
 * success whose leading boolean is true decodes a xiaohuobanVO and posts it as
 * REFRESH_XIAOHUOBANDATA on ZHENFA_FACADE.
 */
using com.game.net;
using game.controller;
using game.facade.data;
using game.log;
using game.util;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class XiaohuobanRefreshCommand : NetBaseCommand
{

    public override void execute(INotification notification)
    {

        Dictionary dic = (Dictionary)notification.Body;
        IByteBuffer buf = this.getByteBuffer();
        buf.writeByte(9);
        buf.writeByte(32);
        buf.writeInt((int)dic["index"]);
        buf.writeInt((int)dic["objectId"]);
        this.getConnect().sendBlock(buf,
            new XiaohuobanRefreshRespone(), 2);
    }
}

public class XiaohuobanRefreshRespone : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        LanguageData back = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(back);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        // A false flag ends handling with nothing posted, so listeners get no refresh.
        bool result = data.readBoolean();
        if (result)
        {
            xiaohuobanVO vo = new xiaohuobanVO();
            vo.bytesRead(data);
            DataFacade.GetInstance("ZHENFA_FACADE").SendNotification("REFRESH_XIAOHUOBANDATA", vo);

        }
    }

}
