// Stand-in for MvvmCross 4's Messenger plugin (MvvmCross.Plugins.Messenger).
//
// Messages go to the subscribers of their type, on the publishing thread, the main thread or the thread pool.
// A weak subscription lives as long as its token does; a strong one until it is unsubscribed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
	public enum MvxReference
	{
		Weak,
		Strong
	}

	public abstract class MvxMessage
	{
		protected MvxMessage(object sender)
		{
			if (sender == null)
				throw new ArgumentNullException("sender");
			Sender = sender;
		}

		public object Sender { get; private set; }
	}

	public sealed class MvxSubscriptionToken : IDisposable
	{
		private readonly Action _disposeMe;
		private readonly object[] _dependentObjects;

		public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
		{
			Id = id;
			_disposeMe = disposeMe;
			_dependentObjects = dependentObjects;
		}

		public Guid Id { get; private set; }

		public void Dispose()
		{
			_disposeMe();
		}
	}

	/// <summary>
	/// Has fewer members than MvvmCross's IMvxMessenger, which also offers queries such as
	/// HasSubscriptionsFor and RequestPurge.
	/// </summary>
	public interface IMvxMessenger
	{
		/// <summary>
		/// This hub accepts the tag argument but never stores it, whereas MvvmCross keeps the tag
		/// with the subscription so subscriptions can be looked up by tag.
		/// </summary>
		MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
		MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
		MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
		void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
		void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
	}

	public class MvxMessengerHub : IMvxMessenger
	{
		private sealed class Subscription
		{
			public Guid Id;
			public object StrongAction;
			public WeakReference<object> WeakAction;
			public Action<Action> Deliver;
			public Action<object, MvxMessage> Invoke;

			public object Action
			{
				get
				{
					object action;
					return StrongAction ?? (WeakAction.TryGetTarget(out action) ? action : null);
				}
			}
		}

		private readonly Dictionary<Type, List<Subscription>> _subscriptions = new Dictionary<Type, List<Subscription>>();

		public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
		{
			return Add(deliveryAction, reference, action => action());
		}

		public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
		{
			return Add(deliveryAction, reference, action => MvxInlineMainThreadDispatcher.Current.RequestMainThreadAction(action));
		}

		public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
		{
			return Add(deliveryAction, reference, action => Task.Run(action));
		}

		public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage
		{
			Remove(typeof(TMessage), token.Id);
		}

		/// <summary>
		/// Delivers to the live subscribers of the message's own type; subscriptions whose action was collected
		/// are dropped.
		/// </summary>
		public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
		{
			if (message == null)
				throw new ArgumentNullException("message");
			var deliveries = new List<Action>();
			lock (_subscriptions)
			{
				List<Subscription> list;
				if (!_subscriptions.TryGetValue(message.GetType(), out list))
					return;
				foreach (var subscription in list.ToList())
				{
					var action = subscription.Action;
					if (action == null)
					{
						list.Remove(subscription);
						continue;
					}
					var deliver = subscription.Deliver;
					var invoke = subscription.Invoke;
					deliveries.Add(() => deliver(() => invoke(action, message)));
				}
			}
			foreach (var delivery in deliveries)
				delivery();
		}

		/// <summary>
		/// Adding or removing a subscription publishes no MvxSubscriberChangeMessage here, unlike
		/// MvvmCross's hub, which announces changes in the subscriber count for the message type.
		/// </summary>
		private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, Action<Action> deliver)
			where TMessage : MvxMessage
		{
			var subscription = new Subscription { Id = Guid.NewGuid(), Deliver = deliver, Invoke = (a, m) => ((Action<TMessage>)a)((TMessage)m) };
			if (reference == MvxReference.Strong)
				subscription.StrongAction = deliveryAction;
			else
				subscription.WeakAction = new WeakReference<object>(deliveryAction);
			lock (_subscriptions)
			{
				List<Subscription> list;
				if (!_subscriptions.TryGetValue(typeof(TMessage), out list))
					_subscriptions[typeof(TMessage)] = list = new List<Subscription>();
				list.Add(subscription);
			}
			var type = typeof(TMessage);
			var id = subscription.Id;
			return new MvxSubscriptionToken(id, () => Remove(type, id), deliveryAction);
		}

		private void Remove(Type messageType, Guid id)
		{
			lock (_subscriptions)
			{
				List<Subscription> list;
				if (_subscriptions.TryGetValue(messageType, out list))
					list.RemoveAll(s => s.Id == id);
			}
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			Mvx.LazyConstructAndRegisterSingleton<IMvxMessenger, MvxMessengerHub>();
		}
	}
}
