/*
 * Sends header bytes 26 and 1 with no body and shows the loading indicator meanwhile. On success
 * the reply is decoded into the chuang field of the SchoolInfoVO held by the HERO_PLAYER_INFO
 * proxy, and then YONGCHUANG_PANEL is posted with no body. The panel therefore reads shared player
 * state, not a notification payload.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;

public class YongChuangPanelOpenCommand : NetBaseCommand
{

    public override void execute(INotification notification)
    {
        IByteBuffer buff = this.getByteBuffer();
        buff.writeByte(26);
        buff.writeByte(1);

        this.getConnect().sendBlock(buff, new YongChuangPanelOpenResponse(), 2);

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}

public class YongChuangPanelOpenResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPanelOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("jdoe YongChuangPanelOpenResponse success");
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

        // The HERO_PLAYER_INFO proxy must already hold a SchoolInfoVO when this reply arrives.
        SchoolInfoVO schoolInfoVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        // The first open creates the YongChuangInfo; later opens decode into the same instance.
        if (schoolInfoVO.chuang == null)
        {
            schoolInfoVO.chuang = new YongChuangInfo();
        }
        schoolInfoVO.chuang.bytesReadForChuang(data);
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PANEL");
    }
}
