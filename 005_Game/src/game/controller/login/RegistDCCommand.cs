/*
 * Registers with the same buffer layout as LoginDCCommand, changing only the REGISTER type byte
 * and the RegistDCResponse handler.
 */
using game.model.response.dc.login;
using game.util;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 在数据中心注册：与登录同样的数据，类型为注册，返回同登录。
	/// </summary>
	public class RegistDCCommand : LoginDCCommand
	{
		public override void execute(INotification notification) {
			getConnect().sendBlock(getLoginBuffer((Dictionary)notification.Body, MonTypeDataInfo.REGISTER), new RegistDCResponse(), 1);
		}
	}
}
