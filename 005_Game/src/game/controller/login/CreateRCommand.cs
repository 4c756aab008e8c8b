/*
 * Builds the create-role request from three strings: the stored account name, the body's roleName
 * and the login session id. CreateRoleDCResponse handles the reply.
 */
using com.game.net;
using game.model.proxy.roles;
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 在数据中心创建角色（门派）：[10][1][帐号][门派名][sessionId]，成功后加入游戏。
	/// </summary>
	public class CreateRCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			// The body must be a game.util.Dictionary, so an absent roleName key reads as null
			// instead of throwing.
			Dictionary data = (Dictionary)notification.Body;
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.CREATE_ROLE_SERVER_M);
			buff.writeByte(1);
			buff.writeUTF((string)Login.getInstance().userInfo["realName"]);
			buff.writeUTF((string)data["roleName"]);
			buff.writeUTF(Login.getInstance().sessionId);
			getConnect().sendBlock(buff, new CreateRoleDCResponse(), 1);
		}
	}
}
