// Stand-in for Mono.Android's Android.OS.Looper and Message: a message queue run by one thread. The main
// looper's thread is the device's main thread (see Android.Host.Device); due times are on the device clock.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Host;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed class Looper : Java.Lang.Object
	{
		[ThreadStatic] static Looper current;
		readonly List<Message> queue = new List<Message> ();
		long sequence;
		bool quitting;
		internal int Busy;
		internal DateTime LastActivity = DateTime.UtcNow;

		internal Looper () { }

		public static Looper MainLooper => Device.MainLooper;

		public static Looper MyLooper () => current;

		public static void Prepare ()
		{
			if (current != null)
				throw new Java.Lang.RuntimeException ("Only one Looper may be created per thread");
			current = new Looper ();
		}

		public static void Loop ()
		{
			var looper = current ?? throw new Java.Lang.RuntimeException ("No Looper; Looper.prepare() wasn't called on this thread.");
			looper.Run ();
		}

		/// <summary>
		/// Thread and OwnThread are set only when Run starts, so between Prepare and Loop Thread is
		/// null and IsCurrentThread is false; Android records the thread when the looper is
		/// created.
		/// </summary>
		public Java.Lang.Thread Thread { get; private set; }

		internal System.Threading.Thread OwnThread { get; private set; }

		public bool IsCurrentThread => OwnThread == System.Threading.Thread.CurrentThread;

		/// <summary>
		/// The main looper can be quit here; Android throws IllegalStateException for it.
		/// </summary>
		public void Quit ()
		{
			lock (queue) {
				quitting = true;
				Monitor.PulseAll (queue);
			}
		}

		internal void AttachThread (System.Threading.Thread thread) => OwnThread = thread;

		internal void Run ()
		{
			current = this;
			OwnThread = System.Threading.Thread.CurrentThread;
			Thread = Java.Lang.Thread.CurrentThread ();
			while (true) {
				var m = Next ();
				if (m == null)
					return;
				try {
					m.Dispatch ();
				} catch (Exception e) {
					// An exception from a message is reported and the loop goes on, where on
					// Android it escapes Loop and ends the thread.
					Device.ReportError (e);
				} finally {
					lock (queue) {
						Busy--;
						LastActivity = DateTime.UtcNow;
						m.Recycle ();
					}
				}
			}
		}

		Message Next ()
		{
			lock (queue) {
				while (true) {
					if (quitting)
						return null;
					var now = Device.Now;
					if (queue.Count > 0 && queue [0].WhenTime <= now) {
						var m = queue [0];
						queue.RemoveAt (0);
						Busy++;
						return m;
					}
					var wait = queue.Count == 0 ? TimeSpan.FromMilliseconds (200) : queue [0].WhenTime - now;
					if (wait > TimeSpan.FromMilliseconds (200))
						wait = TimeSpan.FromMilliseconds (200);
					Monitor.Wait (queue, wait < TimeSpan.FromMilliseconds (1) ? TimeSpan.FromMilliseconds (1) : wait);
				}
			}
		}

		internal void Enqueue (Message m, DateTime when)
		{
			lock (queue) {
				m.WhenTime = when;
				m.Sequence = ++sequence;
				int i = queue.Count;
				while (i > 0 && (queue [i - 1].WhenTime > when))
					i--;
				queue.Insert (i, m);
				LastActivity = DateTime.UtcNow;
				Monitor.PulseAll (queue);
			}
		}

		internal void Remove (Predicate<Message> match)
		{
			lock (queue)
				queue.RemoveAll (match);
		}

		internal bool Has (Predicate<Message> match)
		{
			lock (queue)
				return queue.Exists (match);
		}

		/// <summary>Wakes the loop so it looks at the clock again (after the device clock moved).</summary>
		internal void Wake ()
		{
			lock (queue)
				Monitor.PulseAll (queue);
		}

		/// <summary>Nothing is running, nothing is due within the next second and nothing happened for the quiet time.</summary>
		internal bool IsIdle (TimeSpan quiet)
		{
			lock (queue)
				return Busy == 0 && (queue.Count == 0 || queue [0].WhenTime > Device.Now.AddSeconds (1)) && DateTime.UtcNow - LastActivity >= quiet;
		}
	}

	[Register ("android/os/Message", DoNotGenerateAcw = true)]
	public sealed class Message : Java.Lang.Object
	{
		Bundle data;

		public Message () { }

		public static Message Obtain () => new Message ();
		public static Message Obtain (Handler h) => new Message { Target = h };
		public static Message Obtain (Handler h, int what) => new Message { Target = h, What = what };
		public static Message Obtain (Handler h, int what, Java.Lang.Object obj) => new Message { Target = h, What = what, Obj = obj };
		public static Message Obtain (Handler h, int what, int arg1, int arg2) => new Message { Target = h, What = what, Arg1 = arg1, Arg2 = arg2 };

		public int What { get; set; }
		public int Arg1 { get; set; }
		public int Arg2 { get; set; }
		public Java.Lang.Object Obj { get; set; }
		public Handler Target { get; set; }
		public Bundle Data { get => data ?? (data = new Bundle ()); set => data = value; }
		public Bundle PeekData () => data;
		public long When => (long) (WhenTime - Device.BootTime).TotalMilliseconds;

		internal DateTime WhenTime;
		internal long Sequence;
		internal Action Callback;
		internal object CallbackKey;

		public void SendToTarget () => Target.SendMessage (this);

		internal void Dispatch ()
		{
			if (Callback != null)
				Callback ();
			else
				Target?.DispatchMessage (this);
		}

		internal void Recycle () { }
	}
}
