// Stand-in for the support library's FragmentManager and FragmentTransaction: transactions are committed to
// the main looper (or run at once with ExecutePendingTransactions / Pop*Immediate), fragments are moved
// through their lifecycle with their host (activity or parent fragment), views are placed into the
// container found by id in the host's view tree, and the back stack reverses transactions.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	[Register ("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
	public abstract class FragmentManager : Java.Lang.Object
	{
		public const int PopBackStackInclusive = 1;

		internal FragmentManager () { }
		protected FragmentManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract FragmentTransaction BeginTransaction ();
		public abstract bool ExecutePendingTransactions ();
		public abstract Fragment FindFragmentById (int id);
		public abstract Fragment FindFragmentByTag (string tag);
		public abstract void PopBackStack ();
		public abstract void PopBackStack (string name, int flags);
		public abstract bool PopBackStackImmediate ();
		public abstract bool PopBackStackImmediate (string name, int flags);
		public abstract int BackStackEntryCount { get; }
		public abstract IBackStackEntry GetBackStackEntryAt (int index);
		public abstract IList<Fragment> Fragments { get; }
		public abstract bool IsDestroyed { get; }
		public abstract void AddOnBackStackChangedListener (IOnBackStackChangedListener listener);
		public abstract void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener);
		public abstract void PutFragment (Bundle bundle, string key, Fragment fragment);
		public abstract Fragment GetFragment (Bundle bundle, string key);

		public event EventHandler BackStackChanged;
		internal void RaiseBackStackChanged () => BackStackChanged?.Invoke (this, EventArgs.Empty);

		public interface IBackStackEntry : IJavaObject
		{
			int Id { get; }
			string Name { get; }
		}

		public interface IOnBackStackChangedListener : IJavaObject
		{
			void OnBackStackChanged ();
		}
	}

	[Register ("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public abstract class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitNone = 0, TransitFragmentOpen = 4097, TransitFragmentClose = 8194, TransitFragmentFade = 4099;

		internal FragmentTransaction () { }
		protected FragmentTransaction (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract FragmentTransaction Add (Fragment fragment, string tag);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Remove (Fragment fragment);
		public abstract FragmentTransaction Hide (Fragment fragment);
		public abstract FragmentTransaction Show (Fragment fragment);
		public abstract FragmentTransaction Detach (Fragment fragment);
		public abstract FragmentTransaction Attach (Fragment fragment);
		public abstract FragmentTransaction AddToBackStack (string name);
		public abstract FragmentTransaction DisallowAddToBackStack ();
		public abstract FragmentTransaction SetCustomAnimations (int enter, int exit);
		public abstract FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit);
		public abstract FragmentTransaction SetTransition (int transit);
		public abstract FragmentTransaction SetTransitionStyle (int styleRes);
		public abstract FragmentTransaction SetBreadCrumbTitle (string text);
		public abstract bool IsEmpty { get; }
		public abstract int Commit ();
		public abstract int CommitAllowingStateLoss ();
		public abstract void CommitNow ();
		public abstract void CommitNowAllowingStateLoss ();
	}

	sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
	{
		internal enum Cmd { Add, Replace, Remove, Hide, Show, Detach, Attach }

		internal sealed class Op
		{
			public Cmd Cmd;
			public Fragment Fragment;
			public List<Fragment> Removed;
		}

		readonly FragmentManagerImpl manager;
		internal readonly List<Op> Ops = new List<Op> ();
		bool addToBackStack, committed;

		public BackStackRecord (FragmentManagerImpl manager) { this.manager = manager; }

		public int Id { get; internal set; } = -1;
		public string Name { get; private set; }
		internal bool AddToBackStackFlag => addToBackStack;

		FragmentTransaction Do (Cmd cmd, Fragment f)
		{
			Ops.Add (new Op { Cmd = cmd, Fragment = f });
			return this;
		}

		FragmentTransaction DoAdd (int containerId, Fragment f, string tag, Cmd cmd)
		{
			if (tag != null) {
				if (f.Tag != null && f.Tag != tag)
					throw new Java.Lang.IllegalStateException ("Can't change tag of fragment " + f + ": was " + f.Tag + " now " + tag);
				f.Tag = tag;
			}
			if (containerId != 0) {
				if (f.ContainerId != 0 && f.ContainerId != containerId)
					throw new Java.Lang.IllegalStateException ("Can't change container ID of fragment " + f);
				f.ContainerId = f.Id = containerId;
			}
			return Do (cmd, f);
		}

		public override FragmentTransaction Add (Fragment fragment, string tag) => DoAdd (0, fragment, tag, Cmd.Add);
		public override FragmentTransaction Add (int containerViewId, Fragment fragment) => DoAdd (containerViewId, fragment, null, Cmd.Add);
		public override FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => DoAdd (containerViewId, fragment, tag, Cmd.Add);
		public override FragmentTransaction Replace (int containerViewId, Fragment fragment) => Replace (containerViewId, fragment, null);
		public override FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag)
		{
			if (containerViewId == 0)
				throw new Java.Lang.IllegalArgumentException ("Must use non-zero containerViewId");
			return DoAdd (containerViewId, fragment, tag, Cmd.Replace);
		}
		public override FragmentTransaction Remove (Fragment fragment) => Do (Cmd.Remove, fragment);
		public override FragmentTransaction Hide (Fragment fragment) => Do (Cmd.Hide, fragment);
		public override FragmentTransaction Show (Fragment fragment) => Do (Cmd.Show, fragment);
		public override FragmentTransaction Detach (Fragment fragment) => Do (Cmd.Detach, fragment);
		public override FragmentTransaction Attach (Fragment fragment) => Do (Cmd.Attach, fragment);
		public override FragmentTransaction AddToBackStack (string name)
		{
			addToBackStack = true;
			Name = name;
			return this;
		}
		/// <summary>
		/// Does nothing in this stub; the support library throws IllegalStateException when
		/// AddToBackStack was already called on this transaction.
		/// </summary>
		public override FragmentTransaction DisallowAddToBackStack () => this;
		/// <summary>
		/// Custom animations, transitions, the transition style and the bread crumb title are
		/// accepted and dropped here; the support library records them on the transaction.
		/// </summary>
		public override FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
		public override FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
		public override FragmentTransaction SetTransition (int transit) => this;
		public override FragmentTransaction SetTransitionStyle (int styleRes) => this;
		public override FragmentTransaction SetBreadCrumbTitle (string text) => this;
		public override bool IsEmpty => Ops.Count == 0;

		/// <summary>
		/// Saved state is never checked here. In the support library, Commit throws once the host's
		/// state has been saved, and only CommitAllowingStateLoss lets that pass.
		/// </summary>
		public override int Commit () => CommitInternal ();
		public override int CommitAllowingStateLoss () => CommitInternal ();

		int CommitInternal ()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException ("commit already called");
			committed = true;
			Id = addToBackStack ? manager.NextBackStackId () : -1;
			manager.Enqueue (this);
			return Id;
		}

		/// <summary>
		/// There is no back stack check here; the support library's CommitNow throws
		/// IllegalStateException for a transaction on which AddToBackStack was called.
		/// </summary>
		public override void CommitNow ()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException ("commit already called");
			committed = true;
			manager.Run (this);
		}

		public override void CommitNowAllowingStateLoss () => CommitNow ();
	}

	/// <summary>The fragment manager of an activity (parent null) or of a fragment's children.</summary>
	sealed class FragmentManagerImpl : FragmentManager
	{
		readonly FragmentActivity activity;
		readonly Fragment parent;
		internal readonly List<Fragment> Added = new List<Fragment> ();
		readonly List<Fragment> active = new List<Fragment> ();
		readonly List<BackStackRecord> backStack = new List<BackStackRecord> ();
		readonly List<BackStackRecord> pending = new List<BackStackRecord> ();
		readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener> ();
		int state = Fragment.Initializing;
		bool executing, execPosted, destroyed;
		static int nextIndex, nextBackStackId;

		public FragmentManagerImpl (FragmentActivity activity, Fragment parent)
		{
			this.activity = activity;
			this.parent = parent;
		}

		internal int NextBackStackId () => ++nextBackStackId;

		public override FragmentTransaction BeginTransaction () => new BackStackRecord (this);

		internal void Enqueue (BackStackRecord record)
		{
			if (destroyed)
				throw new Java.Lang.IllegalStateException ("Activity has been destroyed");
			pending.Add (record);
			if (!execPosted) {
				execPosted = true;
				Device.Post (() => ExecutePendingTransactions ());
			}
		}

		public override bool ExecutePendingTransactions ()
		{
			execPosted = false;
			if (executing)
				return false;
			var did = false;
			while (pending.Count > 0) {
				var batch = pending.ToList ();
				pending.Clear ();
				foreach (var r in batch)
					Run (r);
				did = true;
			}
			foreach (var f in active.ToList ())
				f.Child?.ExecutePendingTransactions ();
			return did;
		}

		/// <summary>Runs a transaction's operations and moves the fragments it touched to where they belong.</summary>
		internal void Run (BackStackRecord record)
		{
			executing = true;
			try {
				foreach (var op in record.Ops) {
					var f = op.Fragment;
					switch (op.Cmd) {
					case BackStackRecord.Cmd.Add:
						AddFragment (f);
						break;
					case BackStackRecord.Cmd.Replace:
						op.Removed = Added.Where (o => o.ContainerId == f.ContainerId && o != f).ToList ();
						foreach (var old in op.Removed)
							RemoveFragment (old, record.AddToBackStackFlag);
						if (!Added.Contains (f))
							AddFragment (f);
						break;
					case BackStackRecord.Cmd.Remove:
						RemoveFragment (f, record.AddToBackStackFlag);
						break;
					case BackStackRecord.Cmd.Hide:
						HideFragment (f);
						break;
					case BackStackRecord.Cmd.Show:
						ShowFragment (f);
						break;
					case BackStackRecord.Cmd.Detach:
						DetachFragment (f);
						break;
					case BackStackRecord.Cmd.Attach:
						AttachFragment (f);
						break;
					}
				}
				if (record.AddToBackStackFlag) {
					backStack.Add (record);
					BackStackChangedNow ();
				}
			} finally {
				executing = false;
			}
		}

		void MakeActive (Fragment f)
		{
			if (f.Index >= 0)
				return;
			f.Index = ++nextIndex;
			active.Add (f);
		}

		void MakeInactive (Fragment f)
		{
			active.Remove (f);
			f.Index = -1;
			f.Manager = null;
			f.HostActivity = null;
			f.Parent = null;
			f.Removing = false;
		}

		internal void AddFragment (Fragment f)
		{
			MakeActive (f);
			if (f.Detached)
				return;
			if (Added.Contains (f))
				throw new Java.Lang.IllegalStateException ("Fragment already added: " + f);
			Added.Add (f);
			f.Removing = false;
			MoveToState (f, state);
			if (f.HasOptionsMenu && f.IsMenuVisible)
				activity?.InvalidateOptionsMenu ();
		}

		void RemoveFragment (Fragment f, bool kept)
		{
			Added.Remove (f);
			f.Removing = true;
			MoveToState (f, kept ? Fragment.Created : Fragment.Initializing);
			if (f.HasOptionsMenu && f.IsMenuVisible)
				activity?.InvalidateOptionsMenu ();
		}

		void HideFragment (Fragment f)
		{
			if (f.Hidden)
				return;
			f.Hidden = true;
			if (f.View != null)
				f.View.Visibility = ViewStates.Gone;
			f.OnHiddenChanged (true);
		}

		void ShowFragment (Fragment f)
		{
			if (!f.Hidden)
				return;
			f.Hidden = false;
			if (f.View != null)
				f.View.Visibility = ViewStates.Visible;
			f.OnHiddenChanged (false);
		}

		void DetachFragment (Fragment f)
		{
			if (f.Detached)
				return;
			f.Detached = true;
			if (Added.Remove (f))
				MoveToState (f, Fragment.Created);
		}

		void AttachFragment (Fragment f)
		{
			if (!f.Detached)
				return;
			f.Detached = false;
			if (!Added.Contains (f)) {
				Added.Add (f);
				MoveToState (f, state);
			}
		}

		/// <summary>The container view for a fragment: by id in the parent fragment's view, else the activity's.</summary>
		ViewGroup FindContainer (int id)
		{
			var v = parent != null ? parent.View?.FindViewById (id) : activity?.FindViewById (id);
			if (v == null)
				throw new Java.Lang.IllegalArgumentException ("No view found for id 0x" + id.ToString ("x") + " (" + AppResources.GetName (id) + ") for fragment");
			return v as ViewGroup ?? throw new Java.Lang.IllegalArgumentException ("View 0x" + id.ToString ("x") + " for fragment is not a ViewGroup");
		}

		/// <summary>Moves a fragment up or down its lifecycle to the given state, one step at a time.</summary>
		internal void MoveToState (Fragment f, int newState)
		{
			if ((!Added.Contains (f) || f.Detached) && newState > Fragment.Created)
				newState = Fragment.Created;
			if (f.Removing && newState > f.State)
				newState = f.State;
			while (f.State < newState) {
				switch (f.State) {
				case Fragment.Initializing:
					f.HostActivity = activity;
					f.Parent = parent;
					f.Manager = this;
					f.OnAttach ((Android.Content.Context) activity);
					parent?.OnAttachFragment (f);
					f.OnCreate (f.SavedInstance);
					f.State = Fragment.Created;
					if (f.FromLayout)
						CreateView (f, null);
					break;
				case Fragment.Created:
					if (!f.FromLayout) {
						f.Container = f.ContainerId != 0 ? FindContainer (f.ContainerId) : null;
						CreateView (f, f.Container);
					}
					f.OnActivityCreated (f.SavedInstance);
					if (f.View != null)
						f.OnViewStateRestored (f.SavedInstance);
					f.State = Fragment.ActivityCreated;
					f.Child?.MoveAll (Fragment.ActivityCreated);
					break;
				case Fragment.ActivityCreated:
					f.State = Fragment.Stopped;
					f.Child?.MoveAll (Fragment.Stopped);
					break;
				case Fragment.Stopped:
					f.OnStart ();
					f.State = Fragment.Started;
					f.Child?.MoveAll (Fragment.Started);
					break;
				case Fragment.Started:
					f.OnResume ();
					f.State = Fragment.Resumed;
					f.Child?.MoveAll (Fragment.Resumed);
					break;
				}
			}
			while (f.State > newState) {
				switch (f.State) {
				case Fragment.Resumed:
					f.Child?.MoveAll (Fragment.Started);
					f.OnPause ();
					f.State = Fragment.Started;
					break;
				case Fragment.Started:
					f.Child?.MoveAll (Fragment.Stopped);
					f.OnStop ();
					f.State = Fragment.Stopped;
					break;
				case Fragment.Stopped:
					f.State = Fragment.ActivityCreated;
					break;
				case Fragment.ActivityCreated:
					f.Child?.MoveAll (Fragment.Created);
					if (f.View != null) {
						f.OnDestroyView ();
						if (f.View.Parent is ViewGroup group && !f.FromLayout)
							group.RemoveView (f.View);
					}
					f.View = null;
					f.Container = null;
					f.InLayout = false;
					f.State = Fragment.Created;
					break;
				case Fragment.Created:
					f.Child?.MoveAll (Fragment.Initializing);
					f.OnDestroy ();
					f.OnDetach ();
					f.State = Fragment.Initializing;
					if (!backStack.Any (r => r.Ops.Any (o => o.Fragment == f || o.Removed?.Contains (f) == true)))
						MakeInactive (f);
					break;
				}
			}
		}

		void CreateView (Fragment f, ViewGroup container)
		{
			var inflater = f.OnGetLayoutInflater (f.SavedInstance);
			var view = f.OnCreateView (inflater, container, f.SavedInstance);
			f.View = view;
			if (view == null)
				return;
			if (container != null && view.Parent == null)
				container.AddView (view);
			if (f.Hidden)
				view.Visibility = ViewStates.Gone;
			f.OnViewCreated (view, f.SavedInstance);
		}

		/// <summary>Moves every fragment of this manager (and their children) to the host's state.</summary>
		internal void MoveAll (int newState)
		{
			var was = state;
			state = newState;
			foreach (var f in active.ToList ())
				MoveToState (f, newState);
			if (newState == Fragment.Initializing && was > Fragment.Initializing)
				destroyed = true;
		}

		/// <summary>A &lt;fragment&gt; of a layout: made (or found again) and brought to its view at once.</summary>
		internal Android.Views.View InflateFromLayout (string className, int id, string tag, Android.Views.View parentView, Android.Util.IAttributeSet attrs)
		{
			var containerId = parentView?.Id ?? 0;
			var f = (id != 0 ? FindFragmentById (id) : null) ?? (tag != null ? FindFragmentByTag (tag) : null);
			if (f == null) {
				f = Fragment.Instantiate (activity, className);
				f.FromLayout = true;
				f.Id = id != 0 ? id : containerId;
				f.ContainerId = containerId;
				f.Tag = tag;
				f.InLayout = true;
				f.OnInflate (activity, attrs, f.SavedInstance);
				AddFragment (f);
			} else {
				f.InLayout = true;
				if (f.State < Fragment.Created)
					MoveToState (f, Fragment.Created);
				if (f.View == null)
					CreateView (f, null);
			}
			if (f.View == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + className + " did not create a view.");
			if (id != 0)
				f.View.Id = id;
			if (f.View.Tag == null && tag != null)
				f.View.Tag = new Java.Lang.String (tag);
			return f.View;
		}

		public override Fragment FindFragmentById (int id)
			=> Added.LastOrDefault (f => f.Id == id) ?? active.LastOrDefault (f => f.Id == id);

		public override Fragment FindFragmentByTag (string tag)
			=> tag == null ? null : Added.LastOrDefault (f => f.Tag == tag) ?? active.LastOrDefault (f => f.Tag == tag);

		internal Fragment FindByIndex (int index)
		{
			foreach (var f in active) {
				if (f.Index == index)
					return f;
				var c = f.Child?.FindByIndex (index);
				if (c != null)
					return c;
			}
			return null;
		}

		public override IList<Fragment> Fragments => Added.ToList ();
		public override bool IsDestroyed => destroyed;
		public override int BackStackEntryCount => backStack.Count;
		public override IBackStackEntry GetBackStackEntryAt (int index) => backStack [index];

		public override void AddOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Add (listener);
		public override void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Remove (listener);

		void BackStackChangedNow ()
		{
			foreach (var l in listeners.ToList ())
				l.OnBackStackChanged ();
			RaiseBackStackChanged ();
		}

		/// <summary>
		/// For a fragment that is not active, this stores -1 without complaint; the support library
		/// throws IllegalStateException in that case.
		/// </summary>
		public override void PutFragment (Bundle bundle, string key, Fragment fragment) => bundle.PutInt (key, fragment.Index);
		/// <summary>
		/// A stored index that matches no active fragment gives null here; the support library
		/// throws IllegalStateException for it.
		/// </summary>
		public override Fragment GetFragment (Bundle bundle, string key) => bundle.GetInt (key, -1) is int i && i >= 0 ? active.FirstOrDefault (f => f.Index == i) : null;

		public override void PopBackStack () => Device.Post (() => PopBackStackImmediate ());
		public override void PopBackStack (string name, int flags) => Device.Post (() => PopBackStackImmediate (name, flags));
		public override bool PopBackStackImmediate () => PopBackStackImmediate (null, -1, 0);
		public override bool PopBackStackImmediate (string name, int flags) => PopBackStackImmediate (name, -1, flags);

		/// <summary>Undoes back stack transactions: the top one; or down to the one named (that one too with
		/// PopBackStackInclusive; all with a null name and Inclusive).</summary>
		bool PopBackStackImmediate (string name, int id, int flags)
		{
			ExecutePendingTransactions ();
			if (backStack.Count == 0)
				return false;
			var count = 1;
			if (name != null || (flags & PopBackStackInclusive) != 0) {
				var index = name == null ? -1 : backStack.FindLastIndex (r => r.Name == name);
				if (name != null && index < 0)
					return false;
				if (name != null && (flags & PopBackStackInclusive) == 0)
					index++;
				count = backStack.Count - Math.Max (0, index);
				if (count <= 0)
					return false;
			}
			for (int i = 0; i < count; i++) {
				var record = backStack [backStack.Count - 1];
				backStack.RemoveAt (backStack.Count - 1);
				Undo (record);
			}
			BackStackChangedNow ();
			return true;
		}

		void Undo (BackStackRecord record)
		{
			executing = true;
			try {
				for (int i = record.Ops.Count - 1; i >= 0; i--) {
					var op = record.Ops [i];
					var f = op.Fragment;
					switch (op.Cmd) {
					case BackStackRecord.Cmd.Add:
						RemoveFragment (f, false);
						break;
					case BackStackRecord.Cmd.Replace:
						RemoveFragment (f, false);
						foreach (var old in op.Removed ?? new List<Fragment> ())
							AddFragment (old);
						break;
					case BackStackRecord.Cmd.Remove:
						AddFragment (f);
						break;
					case BackStackRecord.Cmd.Hide:
						ShowFragment (f);
						break;
					case BackStackRecord.Cmd.Show:
						HideFragment (f);
						break;
					case BackStackRecord.Cmd.Detach:
						AttachFragment (f);
						break;
					case BackStackRecord.Cmd.Attach:
						DetachFragment (f);
						break;
					}
				}
			} finally {
				executing = false;
			}
			foreach (var f in active.ToList ())
				if (!Added.Contains (f) && f.State == Fragment.Created && f.Removing && !backStack.Any (r => r.Ops.Any (o => o.Fragment == f || o.Removed?.Contains (f) == true)))
					MoveToState (f, Fragment.Initializing);
		}

		// ---- the host's options menu ----

		internal bool DispatchCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			var show = false;
			foreach (var f in Added.Where (f => !f.Hidden && f.HasOptionsMenu && f.IsMenuVisible)) {
				show = true;
				f.OnCreateOptionsMenu (menu, inflater);
				f.Child?.DispatchCreateOptionsMenu (menu, inflater);
			}
			return show;
		}

		internal bool DispatchPrepareOptionsMenu (IMenu menu)
		{
			var show = false;
			foreach (var f in Added.Where (f => !f.Hidden && f.HasOptionsMenu && f.IsMenuVisible)) {
				show = true;
				f.OnPrepareOptionsMenu (menu);
				f.Child?.DispatchPrepareOptionsMenu (menu);
			}
			return show;
		}

		internal bool DispatchOptionsItemSelected (IMenuItem item)
		{
			foreach (var f in Added.Where (f => !f.Hidden && f.HasOptionsMenu && f.IsMenuVisible).ToList ())
				if (f.OnOptionsItemSelected (item) || f.Child?.DispatchOptionsItemSelected (item) == true)
					return true;
			return false;
		}
	}
}
