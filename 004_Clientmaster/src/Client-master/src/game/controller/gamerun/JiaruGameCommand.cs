/*
 * Builds the data-server login request and sends it, with a JionGameDCResponse to handle the
 * reply. roleName and roleId come from the notification's dictionary body. The account name,
 * session id, server id and game id come from Login and LinkRef. Fields are written in a fixed
 * order that the receiver must read back in the same order.
 */
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.controller.gamerun;
using game.model.proxy.roles;
using PureMVC.Interfaces;
using game.util;
using game.log;
using game.model.response.dc.gamerun;

namespace game.controller.gamerun 
{
	public class JiaruGameCommand : NetBaseCommand
	{
		public JiaruGameCommand()
		{
		}

		public override void execute(INotification notification)
		{
			Dictionary data = (Dictionary)notification.Body;
			var buff = getByteBuffer();
			buff.writeByte(MonDataInfo.GAME_LOGIN_DATASERVER_M);
			buff.writeByte(MonTypeDataInfo.loginDataServer);
			buff.writeUTF((string)Login.getInstance().userInfo["realName"]);
			buff.writeUTF((string)data["roleName"]);
			buff.writeInt((int)data["roleId"]);
			buff.writeUTF(Login.getInstance().sessionId);
			buff.writeInt(game.model.netip.LinkRef.getServerId());
			buff.writeInt(game.model.netip.LinkRef.getGameId());
			Log.log("------->>>>>"+game.model.proxy.roles.Login.getInstance().isNewConnect);
			// Only when isNewConnect is true is the sid from userInfo appended as one more
			// trailing string, so the packet has one extra field in that case.
			if(game.model.proxy.roles.Login.getInstance().isNewConnect == true){
				Log.log("这不是新的连接 我要在数据后面加上sid");
				buff.writeUTF((string)Login.getInstance().userInfo["sid"]);//新的socket
			}
			
			Log.LogError("我要得到我得弟子数据");
			
			getConnect().sendBlock(buff, new JionGameDCResponse(), 2);
		}
		
	}
}
