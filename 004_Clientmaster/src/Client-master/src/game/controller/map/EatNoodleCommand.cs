/*
 * Sends request module 7, command 3 with bigId and nanDu from the notification dictionary.
 * Convert.ToInt16 accepts any convertible value but throws OverflowException outside -32768 to
 * 32767, even though bigId is then written as an int.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using game.facade;
using game.model.proxy;
using game.model.vo.HeroPlayer;

public class EatNoodleCommand : NetBaseCommand
{
	public EatNoodleCommand()
	{
	}

	public override void execute(INotification notification)
	{
		Dictionary data = ((Dictionary)notification.Body);
		IByteBuffer buff = getByteBuffer();

		buff.writeByte(7);
		buff.writeByte(3);
		buff.writeInt(System.Convert.ToInt16(data["bigId"]));
		buff.writeByte(System.Convert.ToInt16(data["nanDu"]));
		getConnect().sendBlock(buff, new EatNoodleResponse(), 2);

	}
}
