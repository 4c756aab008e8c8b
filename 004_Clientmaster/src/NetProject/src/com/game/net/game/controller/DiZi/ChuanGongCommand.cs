/*
 * Sends a request that names a target disciple and a source disciple, each by long unique id and
 * int id, plus an item id, and handles the blocking reply. On failure DiZi_FACADE gets
 * Return_Failure. On success the reply updates the matching goods entry in the hero data, and the
 * facade then gets ChuanGong_Success.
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
    public class ChuanGongCommand : NetBaseCommand
    {
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();

            ba.writeByte(9);
            ba.writeByte(1);
            // The body must be a ChuanGongVO. The To fields are written before the From fields,
            // each as long then int, and itemId comes last.
            ChuanGongVO chuanGongVo = (ChuanGongVO)notification.Body;
            ba.writeLong(chuanGongVo.diZiOnlyIdTo);
            ba.writeInt(chuanGongVo.diziToId);
            ba.writeLong(chuanGongVo.diZiOnlyIdFrom);
            ba.writeInt(chuanGongVo.diziFromId);
            ba.writeInt(chuanGongVo.itemId);
            ((GameConnectServer)getConnect()).sendBlock(ba, new ChuanGongResponse(), 2u);
        }
    }

    public class ChuanGongResponse : BaseResponse
    {
        override public void onFault(IByteBuffer data)
        {
            Log.LogError("onfault");
         
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("Return_Failure");
        }

        override public void onSuccess(IByteBuffer data)
        {
            Log.LogError("onSuccess");
            int diZiId = data.readInt();
            
            SchoolInfoVO heroInfo = (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO) as HeroPlayerInfoProxy).Data;

            // The first int is used as the goods key. The id and num ints after it are read only
            // when that key exists, so otherwise they are left unread in the buffer.
            if (heroInfo.goodsList.ContainsKey(diZiId))
            {
                GoodsVO goodsVo = heroInfo.goodsList[diZiId];
                goodsVo.id = data.readInt();
                goodsVo.num = data.readInt();
            }
            (PureMVC.Patterns.Facade.GetInstance("DiZi_FACADE") as GameFacade).SendNotification("ChuanGong_Success");
        }
    }
}
