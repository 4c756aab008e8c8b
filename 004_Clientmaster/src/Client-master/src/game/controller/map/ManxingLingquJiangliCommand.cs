/*
 * Requests a reward claim for a big stage: scene module byte, command 5, bigid as an int and
 * dflevel as a byte. The Action<bool> stored under "callback" in the notification dictionary goes
 * to ManxingLingquJiangliResponse, which calls it with the answer.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.facade;

namespace com.game.net.game.controller.guanQia
{
	public class ManxingLingquJiangliCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			
			buff.writeByte(MonDataInfo.GAME_SCENE_GAMESERVER_M);
			buff.writeByte(5);
			buff.writeInt((int)data["bigid"]);
			buff.writeByte((int)data["dflevel"]);

			getConnect().sendBlock(buff, new ManxingLingquJiangliResponse((Action<bool>)data["callback"]), 2);
		}
	}
}
