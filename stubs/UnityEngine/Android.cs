// Stand-in for Unity's Android bridge, written for this project: calls are logged and not made (a payment call, onPay, never pays).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("(Android call " + methodName + " not made" + (methodName == "onPay" ? ": nothing is paid)" : ")"));
		}

		public T GetStatic<T>(string fieldName) where T : class
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : null;
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
