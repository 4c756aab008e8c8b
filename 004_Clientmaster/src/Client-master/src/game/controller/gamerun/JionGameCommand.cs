/*
 * Sends the game-server login request, which holds only the message byte and the versionid int
 * from the notification dictionary; JoinGameBackDCResponse parses the reply.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.model.response.dc.gamerun;
using PureMVC.Interfaces;
using game.util;
using game.log;

namespace game.controller.gamerun 
{
	public class JionGameCommand : NetBaseCommand
	{
		public JionGameCommand()
		{
		}
		
		public override void execute(INotification notification)
		{
			Dictionary data = ((Dictionary)notification.Body);
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.GAME_LOGIN_GAMESERVER_M);
			buff.writeInt((int)data["versionid"]);
			getConnect().sendBlock(buff, new JoinGameBackDCResponse(), 2);

			Log.LogError("发送获取人物详细信息！！！！！！！");
		}
	}
}
