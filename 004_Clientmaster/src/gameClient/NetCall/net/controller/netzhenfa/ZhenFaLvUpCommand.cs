/*
 * Builds a level-up request: header bytes 15 and 1, the current level as an int, an item id as a
 * long, a one-byte count, then one int-long pair for each entry of the list in the body's third
 * slot.
 */
using com.game.net;
using com.game.net.game.model.response.dc.zhenfa;
using game.controller;
using game.facade;
using game.log;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class ZhenFaLvUpCommand : NetBaseCommand
{
    public ZhenFaLvUpCommand() 
    {
    }

    public override void execute(INotification notification)
    {
        IByteBuffer byteArray = getByteBuffer();
        byteArray.writeByte(15);
        byteArray.writeByte(1);
        // The body layout is [boxed int, boxed long, List<object>], and each inner entry is a
        // List<object> of [boxed int, boxed long]. Unboxing needs those exact types, so a boxed
        // int in a long slot throws InvalidCastException. With two entries, the payload after the
        // header is int, long, byte 2, int, long, int, long.
        List<object> b = (List<object>)notification.Body;
        int curLv = (int)b[0];
		long itemId = (long)b[1];
		List<object> BuzhenVO = (List<object>)b[2]; 
         
		int num = BuzhenVO.Count;
		byteArray.writeInt(curLv);
		byteArray.writeLong(itemId);
		byteArray.writeByte(num);
         
		for (int i = 0; i < num; i++)
		{
			List<object> temp = (List<object>)BuzhenVO[i];
			byteArray.writeInt((int)temp[0]);
			byteArray.writeLong((long)temp[1]);
		} 

        getConnect().sendBlock(byteArray, new ZhenFaLvUpResponse(), 2);
    }
}
