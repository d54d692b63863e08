// Stand-in for Unity's Android Java bridge: there is no Java VM here, so every call throws AndroidJavaException as off-device Unity does.
using System;

namespace UnityEngine
{
	public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw new AndroidJavaException("no Java VM: " + className); }
		protected AndroidJavaObject() { }
		public void Call(string method, params object[] args) => throw new AndroidJavaException("no Java VM");
		public T Call<T>(string method, params object[] args) => throw new AndroidJavaException("no Java VM");
		public T Get<T>(string field) => throw new AndroidJavaException("no Java VM");
		public void Set<T>(string field, T value) => throw new AndroidJavaException("no Java VM");
		public void CallStatic(string method, params object[] args) => throw new AndroidJavaException("no Java VM");
		public T CallStatic<T>(string method, params object[] args) => throw new AndroidJavaException("no Java VM");
		public T GetStatic<T>(string field) => throw new AndroidJavaException("no Java VM");
		/// <summary>
		/// Dispose does nothing here, as no Java reference is ever held; in Unity it releases the
		/// object's Java reference.
		/// </summary>
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) { throw new AndroidJavaException("no Java VM: " + className); } }
}
