/*
 * Sends the data-center login request built by getLoginBuffer. RegistDCCommand reuses that buffer
 * with its own type byte and response handler.
 */
using com.game.net;
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 登录数据中心：[2][1][帐号][密码][sid]，返回角色列表与服务器线路。
	/// </summary>
	public class LoginDCCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			getConnect().sendBlock(getLoginBuffer((Dictionary)notification.Body, MonTypeDataInfo.loginDataServer), new LoginDCResponse(), 1);
		}

		/// <summary>
		/// Writes the module byte, type, account, password and sid in that order. A missing or null
		/// sid is sent as an empty string.
		/// </summary>
		protected IByteBuffer getLoginBuffer(Dictionary userInfo, int type) {
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.GAME_LOGIN_DATASERVER_M);
			buff.writeByte(type);
			buff.writeUTF((string)userInfo["realName"]);
			buff.writeUTF((string)userInfo["password"]);
			buff.writeUTF((string)userInfo["sid"] ?? "");
			return buff;
		}
	}
}
