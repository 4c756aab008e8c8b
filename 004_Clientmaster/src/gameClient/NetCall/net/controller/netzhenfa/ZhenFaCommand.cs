/*
 * Turns a two-value list from the notification body into a request with header bytes 9 and 3,
 * followed by b[0] and b[1], and hands the reply to a ZhenFaResponse.
 */
using com.game.net;
using com.game.net.game.model.response.dc.zhenfa;
using game.controller;
using game.facade;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace com.game.net.game.controller.net.zhenfa
{
    public class ZhenFaCommand : NetBaseCommand
    {
        public ZhenFaCommand() 
        {
        }

        public override void execute(INotification notification)
        {
            // The body must be a List<int> with at least two entries; b[0] goes out through
            // writeByte as a single byte, while b[1] goes out as a full int.
            List<int> b = (List<int>)notification.Body;

            IByteBuffer buff = getByteBuffer();
            buff.writeByte(9);
            buff.writeByte(3);
            buff.writeByte(b[0]);
            buff.writeInt(b[1]);

            getConnect().sendBlock(buff, new com.game.net.game.model.response.dc.zhenfa.ZhenFaResponse(), 2);
            Log.log("发送弟子换位请求 = " + b[0] + "  " + b[1]);
        }
    }
}
