/*
 * Sends request module 42, command 1 with the notification body as its only int field. The body
 * must be a boxed int, or the cast throws before anything is sent.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;

public class DuihuanjuanCommand : NetBaseCommand
{
	public DuihuanjuanCommand()
	{
	}
	
	public override void execute(INotification notification)
	{
		IByteBuffer buff = getByteBuffer();
		
		int value = (int)notification.Body;
		
		buff.writeByte(42);
		buff.writeByte(1);
		
		buff.writeInt(value);
		
		getConnect().sendBlock(buff, new DuihuanjuanResponse(), 2);
	}
}
