// Stand-in for the PureMVC framework, written for this project: the interfaces the game uses.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; set; }
		string Type { get; set; }
	}

	public interface INotifier
	{
		void SendNotification(string notificationName, object body = null, string type = null);
	}

	public interface ICommand
	{
		void Execute(INotification notification);
	}

	public interface IProxy
	{
		string ProxyName { get; }
		object Data { get; set; }
		void OnRegister();
		void OnRemove();
	}

	/// <summary>
	/// This stub's IMediator has no ViewComponent, OnRegister or OnRemove, which PureMVC's
	/// IMediator declares.
	/// </summary>
	public interface IMediator
	{
		string MediatorName { get; }
		List<string> ListNotificationInterests { get; }
		void HandleNotification(INotification notification);
	}

	public interface IFacade : INotifier
	{
		void RegisterCommand(string notificationName, ICommand command);
		void RegisterMediator(IMediator mediator);
		void RegisterProxy(IProxy proxy);
		IProxy RetrieveProxy(string proxyName);
	}
}
