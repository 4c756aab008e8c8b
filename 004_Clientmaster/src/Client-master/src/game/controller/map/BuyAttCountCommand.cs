/*
 * Requests extra attempts for one stage, identified by bigid, nandu and smallid from the
 * notification dictionary. The loading overlay is shown before sending. BuyAttCountResponse gets
 * the same dictionary so it can hide the overlay, check the echoed ids and return the index.
 */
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
	public class BuyAttCountCommand : NetBaseCommand
	{
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();

			buff.writeByte(MonDataInfo.GAME_SCENE_GAMESERVER_M);
			buff.writeByte(4);
			buff.writeInt((int)data["bigid"]);
			buff.writeByte((int)data["nandu"]);
			buff.writeInt((int)data["smallid"]);

			//**发送请求之前显示loading
			Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);

			getConnect().sendBlock(buff, new BuyAttCountResponse(data), 2);
		}
	}
}
