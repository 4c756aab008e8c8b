/*
 * Sends the first-disciple choice to the game server as the module byte, sub-type 2 and the
 * disciple id from the notification body, which must be a boxed int.
 */
using com.game.net;
using com.game.net.game.model.response.dc.login;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 首次进入游戏选定第一个弟子：[10][2][int 弟子id]（游戏服务器），成功后进入游戏。
	/// </summary>
	public class CreateFirstDiZiCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			IByteBuffer buff = getByteBuffer();
			buff.writeByte(MonDataInfo.CREATE_ROLE_SERVER_M);
			buff.writeByte(2);
			buff.writeInt((int)notification.Body);
			getConnect().sendBlock(buff, new CreateFirstDiZiDCResponse(), 2);
		}
	}
}
