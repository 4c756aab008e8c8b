/*
 * Sends a request with header bytes 15 and 2, followed by an int and a long taken from the body,
 * and hands the reply to a ZhenFaZhuangBeiResponse.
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
    public class ZhenFaZhuangBeiCommand : NetBaseCommand
    {
        public ZhenFaZhuangBeiCommand()
		{
			
		} 

        public override void execute( INotification notification )
        {
			// The body must be a List<object> whose first two entries are exactly a boxed int and
			// a boxed long, or the unboxing casts throw InvalidCastException.
			List<object> b = (List <object>)notification.Body;
			
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(15);
			buff.writeByte(2);
			buff.writeInt((int)b[0]);
			buff.writeLong((long)b[1]);
			
			getConnect().sendBlock(buff, new com.game.net.game.model.response.dc.zhenfa.ZhenFaZhuangBeiResponse(), 2);
			Log.log("发送阵法装备 = " + b[0] + "  " + b[1]);
		}
 
    }
}
