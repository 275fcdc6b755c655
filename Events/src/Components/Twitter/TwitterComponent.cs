/*
 * Configures the News component from XML attributes holding an account name and a hashtag. Init
 * builds both Twitter services, starts their cache warm-up in the background (the hashtag one
 * after the timeline one finishes), and registers them as singletons.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Events.Components.Impl;
using Events.Logging;
using Events.Components.Twitter.ViewModel;
using MvvmCross.Platform;

namespace Events.Components.Twitter
{
	[Component("News")]
	public class TwitterComponent : GenericXmlComponent
	{
		public TwitterComponent()
		{
		}

		[XmlAttribute("account")]
		public string User { get; set; }

		[XmlAttribute("hashtag")]
		public string HashTag { get; set; }

		protected override Type ViewModelType
		{
			get { return typeof(TweetListViewModel); }
		}

		protected override void Init(int conferenceId)
		{
			var timeline = new TwitterTimelineService(LoggerFactory.Create<TwitterTimelineService>(), User);
			var hashtag = new TwitterHashtagService(LoggerFactory.Create<TwitterHashtagService>(), HashTag);
			// Warm-up is not awaited, so both services are registered before their caches are
			// filled.
			Task.Run(() => timeline.WurmUpCache()).ContinueWith((_) => hashtag.WurmUpCache());
			Mvx.RegisterSingleton<ITwitterTimelineService>(timeline);
			Mvx.RegisterSingleton<ITwitterHashtagService>(hashtag);
		}

		protected override bool Valid
		{
			get { return !String.IsNullOrEmpty(User) || !String.IsNullOrEmpty(HashTag); }
		}
	}
}
