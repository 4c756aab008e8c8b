/*
 * Sends header bytes 26 and 4 with the dictionary's index as one byte and shows the loading
 * indicator. On success it hides the indicator and reads the old and current rank bytes, then a
 * byte-counted list of YongChuangPaiHangInfo records. All of it is posted in one dictionary as
 * YONGCHUANG_PAIHANG_FRUSH. A fault only logs and hides the indicator.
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

// 获得用户副本中挣得者
public class YongChuangPaiHangGetCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;

        IByteBuffer buff = this.getByteBuffer();
        buff.writeByte(26);
        buff.writeByte(4);
        buff.writeByte(Convert.ToInt16(dic["index"]));

        this.getConnect().sendBlock(buff, new YongChuangPaiHangGetResponse(), 2);

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}

public class YongChuangPaiHangGetResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPaiHangGetResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPaiHangGetResponse success");
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

        Dictionary dic = new Dictionary();

        // oldRank must be read before rank; both are single bytes stored under those keys.
        dic["oldRank"] = data.readByte();
        dic["rank"] = data.readByte();
        List<YongChuangPaiHangInfo> list = new List<YongChuangPaiHangInfo>();

        // A count of 0 still posts both ranks, with an empty list.
        int length = data.readByte();
        for (int i = 0; i < length; i++)
        {
            YongChuangPaiHangInfo info = new YongChuangPaiHangInfo();
            info.bytesRead(data);
            list.Add(info);
        }
        dic["list"] = list;

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PAIHANG_FRUSH", dic);
    }
}
