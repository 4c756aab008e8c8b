/*
 * Base for game commands: PureMVC's Execute is forwarded to a lower-case execute that subclasses
 * override, and the default does nothing.
 */
using System;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace game.controller
{
	/// <summary>
	/// 游戏命令的基类：Execute 转到 execute。
	/// </summary>
	public class GameBaseCommand : SimpleCommand
	{
		public GameBaseCommand() {
		}

		protected Facade netFacade {
			// Looked up on every access rather than cached.
			get { return Facade.GetInstance(GameFacade.NET_FACADE); }
		}

		public override void Execute(INotification notification) {
			execute(notification);
		}

		public virtual void execute(INotification notification) {
		}

		protected void log(string message) {
			Console.WriteLine("[" + GetType().Name + "] " + message);
		}

		protected void trace(object message) {
			// A null message is logged as "null" rather than throwing.
			log(message == null ? "null" : message.ToString());
		}
	}
}
