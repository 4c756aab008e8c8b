using PureMVC.Interfaces;
using System;

namespace PureMVC.Patterns
{
	///<summary>
	/// A base <c>IProxy</c> implementation.
	/// 
	/// <P>In PureMVC, <c>Proxy</c> classes are used to manage parts of the 
	/// application's data model.</P>
	/// 
	/// <P>A <c>Proxy</c> might simply manage a reference to a local data object, in which 
	/// case interacting with it might involve setting and getting of its data in 
	/// synchronous fashion.</P>
	/// 
	/// <P><c>Proxy</c> classes are also used to encapsulate the application's interaction
	/// with remote services to save or retrieve data, in which case, we adopt an
	/// asyncronous idiom; setting data (or calling a method) on the <c>Proxy</c> 
	/// and listening for a <c>Notification</c> to be sent 
	/// when the <c>Proxy</c> has retrieved the data from the service.</P>
	/// 
	/// @see PureMVC.Core.Model PureMVC.Core.Model
	/// </summary>

	public class Proxy : Notifier, IProxy
	{
		/// <summary>
		/// Default name for the parameterless constructor and for any null proxyName. It is a
		/// mutable static, so changing it affects every proxy constructed afterwards.
		/// </summary>
		public static string NAME = "Proxy";

		///<summary>
		/// The <c>Proxy</c> instance 'ProxyName'
		///</summary>
		public string ProxyName { get; protected set; }

		///<summary>
		/// The <c>Proxy</c> instance 'Data'
		///</summary>
		public Object Data
		{
			get; set;
		}

		///<summary>
		/// Default CONSTRUCTOR
		///</summary>
		/// 
		public Proxy () : this (NAME, null)
		{
		}

		///<summary>
		/// CONSTRUCTOR
		///
		/// <P>
		/// An initial <c>Proxy.Data</c> can also
		/// be provided, although this is often 
		/// not the case.</P>
		///
		/// <param name="proxyName">Name of the <c>Proxy</c> instance</param>
		/// <param name="data">Initial data to be held by this <c>Proxy</c> instance</param>
		///</summary>
		public Proxy (string proxyName) : this (proxyName, null)
		{
		}

		///<summary>
		/// CONSTRUCTOR
		///
		/// <P>
		/// An initial <c>Proxy.Data</c> can also
		/// be provided, although this is often 
		/// not the case.</P>
		///
		/// <param name="proxyName">Name of the <c>Proxy</c> instance</param>
		/// <param name="data">Initial data to be held by this <c>Proxy</c> instance</param>
		///</summary>
		public Proxy (string proxyName, Object data)
		{
			// A null name falls back to NAME, so ProxyName is never null right after construction.
			ProxyName = (proxyName ?? NAME);
			
			// Data is assigned only for non-null input. Passing null leaves it at its default,
			// which is null on a new instance.
			if ( data != null )
			{
				Data = data;
			}
		}

		#region Utility Methods

		///<summary>
		/// Called by the Model when the Proxy is registered
		///</summary>
        public virtual void OnRegister()
		{
		}

		///<summary>
		/// Called by the Model when the Proxy is removed
		///</summary>
        public virtual void OnRemove()
		{
		}

		#endregion
	}
}
