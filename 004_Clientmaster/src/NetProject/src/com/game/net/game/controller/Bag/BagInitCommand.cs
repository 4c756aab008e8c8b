/*
 * Requests bag data over connection 2, either for one item or for the whole bag.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.facade.net;
using com.game.net;
using game.log;
using game.model.vo.goods;
using game.model.proxy.app;
using game.facade;
using game.model.proxy;

namespace com.game.net.game.controller.Bag
{
    public class BagInitCommand : NetBaseCommand{
        override public void execute(INotification notification)
        {
            IByteBuffer ba = getByteBuffer();
            ba.writeByte(MonDataInfo.GAME_ROLES_GAMESERVER_M);
            // A GoodsVO body sends second byte 2 plus the item's loc and id, and a null body sends
            // only second byte 1. Any other body type makes the cast throw InvalidCastException.
            if (notification.Body!=null)
            {
                GoodsVO gordsVO = (GoodsVO)notification.Body;
            ba.writeByte(2);
            ba.writeByte(gordsVO.loc);
            ba.writeInt(gordsVO.id);
            }
            else
            {
                ba.writeByte(1);
            }
            ((GameConnectServer)getConnect()).send(ba, 2u);
            Log.log("Send Bag Request");
        }
       
    }
}
