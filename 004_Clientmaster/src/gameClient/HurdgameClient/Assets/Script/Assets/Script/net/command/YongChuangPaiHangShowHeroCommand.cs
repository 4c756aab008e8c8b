/*
 * Sends header bytes 26 and 5 with the dictionary's index as an int and shows the loading
 * indicator. On success the reply's byte-counted HeroPlayerInfoVO records are decoded by
 * bytesReadForOtherHero, collected by showId and posted as YONGCHUANG_PAIHANG_SHOWINFO on the POP
 * facade. A fault only logs and hides the indicator.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.controller;
using game.util;
using com.game.net;
using game.facade.data;
using game.log;
using game.facade;
using game.model.vo.HeroPlayer;
public class YongChuangPaiHangShowHeroCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;

        IByteBuffer buff = this.getByteBuffer();
        buff.writeByte(26);
        buff.writeByte(5);
        // Unlike sub-commands 3 and 4, which send one byte, the index here goes out as a full int
        // through Convert.ToInt32.
        buff.writeInt(Convert.ToInt32(dic["index"]));

        this.getConnect().sendBlock(buff, new YongChuangPaiHangShowHeroResponse(), 2);

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}

public class YongChuangPaiHangShowHeroResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPaiHangShowHeroResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPaiHangShowHeroResponse success");
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        Dictionary<int, HeroPlayerInfoVO> dic = new Dictionary<int, HeroPlayerInfoVO>();
        int length = data.readByte();
        for (int i = 0; i < length; i++)
        {
            HeroPlayerInfoVO b = new HeroPlayerInfoVO();
            b.bytesReadForOtherHero(data);
            // Records are keyed by showId, so two records with the same showId make Dictionary.Add
            // throw ArgumentException, and nothing is posted.
            dic.Add(b.showId,b);
        }
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PAIHANG_SHOWINFO", dic);
    }
}
