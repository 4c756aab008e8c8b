/*
 * Closes connection 1, the data connection that ConnectDataCommand registers.
 */
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 断开与数据中心的连接（连接 1）。
	/// </summary>
	public class CloseDataConnectCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			getConnect().close(1u);
		}
	}
}
