// Stand-in for Mono.Android's Android.OS.Handler: posts runnables and messages to a looper's queue
// (the main looper unless another is given).
using System;
using Android.Host;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object
	{
		readonly ICallback callback;
		readonly Action<Message> handler;

		/// <summary>
		/// On a thread with no looper this falls back to the main looper, where Android throws
		/// RuntimeException for a thread that has not called Looper.prepare().
		/// </summary>
		public Handler () : this (Looper.MyLooper () ?? Looper.MainLooper) { }
		public Handler (Looper looper) { Looper = looper ?? Looper.MainLooper; }
		public Handler (Looper looper, ICallback callback) : this (looper) { this.callback = callback; }
		public Handler (ICallback callback) : this () { this.callback = callback; }
		public Handler (Action<Message> handler) : this () { this.handler = handler; }
		protected Handler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { Looper = Looper.MainLooper; }

		public Looper Looper { get; }

		public interface ICallback : IJavaObject
		{
			bool HandleMessage (Message msg);
		}

		public virtual void HandleMessage (Message msg) => handler?.Invoke (msg);

		public virtual void DispatchMessage (Message msg)
		{
			if (callback != null && callback.HandleMessage (msg))
				return;
			HandleMessage (msg);
		}

		bool Enqueue (Message m, long delayMillis)
		{
			m.Target = this;
			Looper.Enqueue (m, delayMillis < 0 ? DateTime.MinValue : Device.Now.AddMilliseconds (delayMillis));
			return true;
		}

		public bool Post (Action action) => PostDelayed (action, 0);
		public bool Post (Java.Lang.IRunnable r) => PostDelayed (r, 0);
		public bool PostDelayed (Action action, long delayMillis) => Enqueue (new Message { Callback = action, CallbackKey = action }, delayMillis);
		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis) => Enqueue (new Message { Callback = r.Run, CallbackKey = r }, delayMillis);
		/// <summary>
		/// Front posts queue behind earlier front posts here, so two of them run in posting order,
		/// whereas Android runs the newest first.
		/// </summary>
		public bool PostAtFrontOfQueue (Action action) => Enqueue (new Message { Callback = action, CallbackKey = action }, -1);

		public void RemoveCallbacks (Action action) => Looper.Remove (m => m.Target == this && Equals (m.CallbackKey, action));
		public void RemoveCallbacks (Java.Lang.IRunnable r) => Looper.Remove (m => m.Target == this && Equals (m.CallbackKey, r));
		public void RemoveMessages (int what) => Looper.Remove (m => m.Target == this && m.CallbackKey == null && m.What == what);
		public void RemoveCallbacksAndMessages (Java.Lang.Object token) => Looper.Remove (m => m.Target == this && (token == null || Equals (m.Obj, token)));
		public bool HasMessages (int what) => Looper.Has (m => m.Target == this && m.CallbackKey == null && m.What == what);

		public bool SendMessage (Message msg) => Enqueue (msg, 0);
		public bool SendMessageDelayed (Message msg, long delayMillis) => Enqueue (msg, delayMillis);
		public bool SendEmptyMessage (int what) => Enqueue (new Message { What = what }, 0);
		public bool SendEmptyMessageDelayed (int what, long delayMillis) => Enqueue (new Message { What = what }, delayMillis);

		public Message ObtainMessage () => Message.Obtain (this);
		public Message ObtainMessage (int what) => Message.Obtain (this, what);
		public Message ObtainMessage (int what, Java.Lang.Object obj) => Message.Obtain (this, what, obj);
		public Message ObtainMessage (int what, int arg1, int arg2) => Message.Obtain (this, what, arg1, arg2);
	}
}
