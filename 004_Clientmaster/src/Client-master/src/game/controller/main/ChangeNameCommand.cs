/*
 * Sends a rename request from the notification dictionary: module 16, command 2, the id as an int,
 * loc as a short, then the name string; ChangeNameResponse handles the reply.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;

public class ChangeNameCommand : NetBaseCommand
{
	public ChangeNameCommand()
	{
	}
	
	public override void execute(INotification notification)
	{
		Dictionary data = ((Dictionary)notification.Body);
		int id = (int)data["id"];
		int loc = (int)data["loc"];
		// ToString is used instead of a cast, so any non-null value is accepted as the name.
		string s = data["name"].ToString();
		
		IByteBuffer buff = getByteBuffer();
		
		buff.writeByte(16);
		buff.writeByte(2);
		buff.writeInt(id);
		buff.writeShort(loc);
		buff.writeUTF(s);
		getConnect().sendBlock(buff, new ChangeNameResponse(), 2);
	}
}
