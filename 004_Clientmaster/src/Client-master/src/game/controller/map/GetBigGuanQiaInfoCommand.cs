/*
 * Requests data for one big stage: module 7, command 1, then the id. The notification body is the
 * id itself, not a dictionary. It passes through Convert.ToInt16, so values outside the short
 * range throw before anything is sent.
 */
using System;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using game.model.response;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.model.vo.guanQia;
using game.facade;

public class GetBigGuanQiaInfoCommand : NetBaseCommand
{
	public GetBigGuanQiaInfoCommand()
	{
	}

	public override void execute(INotification notification)
	{
		int bigGuanQiaID = System.Convert.ToInt16(notification.Body);
		IByteBuffer buff = getByteBuffer();

		buff.writeByte(7);
		buff.writeByte(1);
		buff.writeInt(bigGuanQiaID);
		getConnect().sendBlock(buff, new GetBigGuanQiaInfoResponse(), 2);

	}
}
