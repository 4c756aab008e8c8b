/*
 * Sends a request for one disciple id. On success that disciple's entry in the hero data reads its
 * updated values from the reply before DiZi_FACADE gets TuPo_Success, and on failure
 * Return_Failure is sent.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.common.game.model.vo.ChuanGong;
using game.controller;
using game.facade;
using game.facade.net;
using com.game.net;
using game.facade.data;
using game.log;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.model.proxy.app;
using game.model.vo.goods;
using game.model.proxy.roles;

namespace com.game.net.game.controller.DiZi
{
    public class TuPoCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(9);
            ba.writeByte(5);
            // The body must be a boxed int, or unboxing throws InvalidCastException.
            int diZiId = (int)notification.Body;
            ba.writeInt(diZiId);
            ((GameConnectServer)getConnect()).sendBlock(ba, new TuPoResponse(), 2u);
        }
    }

    public class TuPoResponse : BaseResponse
    {
        override public void onFault(IByteBuffer data)
        {
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("Return_Failure");
        }

        override public void onSuccess(IByteBuffer data)
        {
            int diZiId = data.readInt();
            SchoolInfoVO heroInfo = (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO) as HeroPlayerInfoProxy).Data;

            // There is no presence check here, so the id in the reply must already be in diZiList.
            HeroPlayerInfoVO heroPlayerInfoVo = heroInfo.diZiList[diZiId];
            
            // The rest of the reply is handed to the entry itself, so that method's read order
            // decides what follows the id.
            heroPlayerInfoVo.btyesReadbreakLv(data);
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("TuPo_Success");
        }
    }
}
