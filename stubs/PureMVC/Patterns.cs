// Stand-in for the PureMVC framework, written for this project: notifications, commands, mediators
// and the multiton facade. Facade.GetInstance(key) makes each facade on first use through FacadeFactory,
// which the game sets; Proxy lives with the game (003_client).
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public string Name { get; private set; }
		public object Body { get; set; }
		public string Type { get; set; }

		public Notification(string name, object body = null, string type = null) {
			Name = name;
			Body = body;
			Type = type;
		}
	}

	public class Notifier : INotifier
	{
		public string MultitonKey { get; set; }

		public virtual void SendNotification(string notificationName, object body = null, string type = null) {
			Facade.GetInstance(MultitonKey).SendNotification(notificationName, body, type);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification) {
		}
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		protected string m_mediatorName;

		public Mediator() : this(NAME) {
		}

		public Mediator(string mediatorName) {
			m_mediatorName = mediatorName ?? NAME;
		}

		public string MediatorName { get { return m_mediatorName; } }

		public virtual List<string> ListNotificationInterests { get { return new List<string>(); } }

		public virtual void HandleNotification(INotification notification) {
		}
	}

	public class Facade : IFacade
	{
		/// <summary>Makes the facade for a key on first use; the game sets it at start.</summary>
		public static Func<string, Facade> FacadeFactory = key => new Facade(key);

		static readonly Dictionary<string, Facade> instances = new Dictionary<string, Facade>();

		readonly Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();
		readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
		readonly Dictionary<string, List<IMediator>> interests = new Dictionary<string, List<IMediator>>();
		readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();

		public string MultitonKey { get; private set; }

		protected Facade(string key) {
			MultitonKey = key;
		}

		public static Facade GetInstance(string key) {
			lock (instances) {
				Facade facade;
				if (!instances.TryGetValue(key, out facade)) {
					facade = FacadeFactory(key);
					instances[key] = facade;
				}
				return facade;
			}
		}

		/// <summary>Forgets every facade (a new start).</summary>
		public static void RemoveAll() {
			lock (instances) instances.Clear();
		}

		public void RegisterCommand(string notificationName, ICommand command) {
			lock (this) commands[notificationName] = command;
		}

		/// <summary>
		/// Unlike PureMVC, it never calls the mediator's OnRegister after registering it.
		/// </summary>
		public void RegisterMediator(IMediator mediator) {
			lock (this) {
				if (mediators.ContainsKey(mediator.MediatorName)) return;
				mediators[mediator.MediatorName] = mediator;
				SetKey(mediator);
				foreach (string name in mediator.ListNotificationInterests) {
					List<IMediator> list;
					if (!interests.TryGetValue(name, out list)) interests[name] = list = new List<IMediator>();
					list.Add(mediator);
				}
			}
		}

		public void RegisterProxy(IProxy proxy) {
			lock (this) proxies[proxy.ProxyName] = proxy;
			SetKey(proxy);
			proxy.OnRegister();
		}

		public IProxy RetrieveProxy(string proxyName) {
			lock (this) {
				IProxy proxy;
				return proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
			}
		}

		/// <summary>
		/// The one registered command instance runs for every notification and always before the
		/// mediators, whereas PureMVC makes a new command for each notification and runs observers
		/// in registration order.
		/// </summary>
		public virtual void SendNotification(string notificationName, object body = null, string type = null) {
			Notification note = new Notification(notificationName, body, type);
			ICommand command;
			IMediator[] observers;
			lock (this) {
				commands.TryGetValue(notificationName, out command);
				List<IMediator> list;
				observers = interests.TryGetValue(notificationName, out list) ? list.ToArray() : new IMediator[0];
			}
			if (command != null) command.Execute(note);
			foreach (IMediator mediator in observers) mediator.HandleNotification(note);
		}

		void SetKey(object notifier) {
			Notifier n = notifier as Notifier;
			if (n != null && n.MultitonKey == null) n.MultitonKey = MultitonKey;
		}

		public void Dispose() {
			lock (this) {
				commands.Clear();
				mediators.Clear();
				interests.Clear();
				proxies.Clear();
			}
		}
	}
}
