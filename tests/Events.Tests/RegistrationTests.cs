using System;
using System.Linq;
using System.Threading;
using Events.AppStartDelegates;
using Events.Components;
using Events.Core.PCL40;
using Events.DAL.Accessors.Interface;
using Events.PlatformBridge;
using Events.Services;
using Events.Utils;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// How the app is joined (registration, app start) and the helpers' rules the jobs rest on.
	/// </summary>
	[Collection ("app")]
	public sealed class RegistrationTests
	{
		readonly TestApp _app;

		public RegistrationTests (TestApp app)
		{
			_app = app;
		}

		/// <summary>
		/// App.RegisterAttributedImplementations: a singleton (eager or lazy) is one instance, a prototype a new one each
		/// time, and a class of another application kind (Branded, Browser) is not registered over the MultiEvent one.
		/// </summary>
		[Theory]
		[InlineData (typeof (IViewModelPresentationContract), "ViewModelPresentationContract", true)]
		[InlineData (typeof (IUpdateService), "UpdateService", true)]
		[InlineData (typeof (IConferenceSearchDAO), "ConferenceSearchDAO", false)]
		[InlineData (typeof (IConferenceInitializer), "ConferenceInitializer", false)]
		[InlineData (typeof (IConferencesHomePageDAO), "ConferencesHomePageDAOAzureMultiEvent", false)]
		public void Attributed_classes_are_registered_by_scope_and_application_kind (Type service, string implementation, bool shared)
		{
			var first = Mvx.Resolve (service);
			Assert.Equal (implementation, first.GetType ().Name);
			Assert.Equal (shared, ReferenceEquals (first, Mvx.Resolve (service)));
		}

		/// <summary>
		/// The MultiEvent app start (the kind AppEnvironment fixes) is the app start and the default view model resolver;
		/// it starts with the conference list, or reopens the conference opened last and starts at its networking login
		/// until the user has logged in there, then at its menu.
		/// </summary>
		[Fact]
		public void The_multi_event_app_start_opens_the_list_or_reopens_the_last_conference ()
		{
			var start = Mvx.Resolve<IAppStart> ();
			Assert.Equal ("MultiEventAppStart", start.GetType ().Name);
			Assert.Same (start, Mvx.Resolve<IMvxAppStart> ());
			Assert.Same (start, Mvx.Resolve<IDefaultViewModelResolver> ());
			Assert.Equal (typeof (MultiEventListViewModel), start.DefaultViewModelType);

			var conference = _app.Open (101);
			foreach (var fromLogin in new [] { true, false }) {
				conference.PreferencesStore.PutPreference ("appstart#shouldStartFromLogin", fromLogin);
				Assert.Equal (fromLogin ? typeof (NetworkingNativeLoginStartViewModel) : typeof (MainMenuViewModel), start.GetStartRequest ().ViewModelType);
				TestApp.WaitForUpdateCheck ();
			}
			var preferences = Mvx.Resolve<IGlobalPreferences> ();
			preferences.ClearOpenedConferenceId ();
			try {
				Assert.Equal (typeof (MultiEventListViewModel), start.GetStartRequest ().ViewModelType);
			} finally {
				preferences.SetOpenedConferenceId (101);
			}
		}

		/// <summary>
		/// Times are stored in UTC and shown in the conference's own zone (Berlin for 101, summer time included),
		/// whatever Kind the DateTime carries.
		/// </summary>
		[Theory]
		[InlineData (1, DateTimeKind.Utc, 13)]
		[InlineData (1, DateTimeKind.Local, 13)]
		[InlineData (1, DateTimeKind.Unspecified, 13)]
		[InlineData (7, DateTimeKind.Utc, 14)]
		public void TimeZoneUtils_shows_a_UTC_time_in_the_conference_zone (int month, DateTimeKind kind, int hour)
		{
			var conference = _app.Open (101);
			Assert.Equal (new DateTime (2025, month, 15, hour, 0, 0), new DateTime (2025, month, 15, 12, 0, 0, kind).ToConferenceTimeZone (conference));
		}

		/// <summary>
		/// HeapPriorityQueue (the image loader's queue): lowest priority first, first in first out among equals, past
		/// its starting size, after a priority change and a removal.
		/// </summary>
		[Fact]
		public void HeapPriorityQueue_gives_the_lowest_priority_first_and_equals_in_order ()
		{
			var queue = new HeapPriorityQueue<PriorityQueueNode> (2);
			var nodes = Enumerable.Range (0, 6).Select (i => new PriorityQueueNode ()).ToArray ();
			var priorities = new double [] { 5, 1, 3, 1, 4, 2 };
			for (var i = 0; i < nodes.Length; i++)
				queue.Enqueue (nodes [i], priorities [i]);

			queue.UpdatePriority (nodes [0], 0);
			queue.Remove (nodes [2]);

			Assert.False (queue.Contains (nodes [2]));
			Assert.Equal (new [] { 0, 1, 3, 5, 4 }, Enumerable.Range (0, 5).Select (i => Array.IndexOf (nodes, queue.Dequeue ())));
			Assert.Null (queue.Dequeue ());
		}

		/// <summary>
		/// PCLTimer (chat retry, sync scheduler, reachability watch): a period of -1 ms calls back once, with its state;
		/// Change(Infinite, Infinite) stops a periodic timer.
		/// </summary>
		[Fact]
		public void PCLTimer_calls_back_once_or_until_stopped ()
		{
			var once = 0;
			var repeated = 0;
			object state = null;
			using (new PCLTimer (s => { state = s; Interlocked.Increment (ref once); }, "token", TimeSpan.FromMilliseconds (10), TimeSpan.FromMilliseconds (-1)))
			using (var timer = new PCLTimer (s => Interlocked.Increment (ref repeated), TimeSpan.Zero, TimeSpan.FromMilliseconds (20))) {
				Thread.Sleep (300);
				timer.Change (Timeout.Infinite, Timeout.Infinite);
				var stopped = repeated;
				Thread.Sleep (100);

				Assert.Equal (1, once);
				Assert.Equal ("token", state);
				Assert.True (stopped > 2);
				Assert.Equal (stopped, repeated);
			}
		}
	}
}
