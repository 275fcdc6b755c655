/*
 * Keeps a local set of push tags and a device token, and sends them to the push client only after
 * they change. Each local tag edit and each new token clears _synchronized.
 * SynchronizeIfNeededAsync runs one call at a time under an async lock and registers the token
 * with a snapshot of the tags. It sets the flag again only if the token and the tag names did not
 * change during the await. _lockObject guards the flag and the store reads but is not held across
 * the network call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace Events.Plugins.PushNotifications
{
	public class PushService : IPushService
	{
		public IReadOnlyList<PushTag> RegisteredTags
		{
			get
			{
				return _pushTagsStore.RegisteredTags;
			}
		}

		public PushService(IPushClient pushClient, IPushTagsStore pushTagsStore)
		{
			_pushClient = pushClient;
			_pushTagsStore = pushTagsStore;
			_deviceTokenStorage = new DeviceTokenStorage();
		}

		public void SetDeviceToken(IPushDeviceToken token)
		{
			lock ( _lockObject )
			{
				_deviceTokenStorage.SetDeviceToken(token);
				_synchronized = false;
			}
		}

		public void RegisterLocal(PushTag tag)
		{
			RegisterLocal(new[] { tag });
		}

		public void UnregisterLocal(PushTag tag)
		{
			UnregisterLocal(new[] { tag });
		}

		public void RegisterLocal(IEnumerable<PushTag> tags)
		{
			// An empty sequence returns before opening an editor, so an already-set _synchronized
			// flag stays true.
			if ( !tags.Any() )
				return;

			using ( var editor = _pushTagsStore.Edit() )
			{
				lock ( _lockObject )
				{
					foreach ( var tag in tags )
					{
						editor.Add(tag);
					}
					_synchronized = false;
				}
			}
		}

		public void UnregisterLocal(IEnumerable<PushTag> tags)
		{
			if ( !tags.Any() )
				return;

			using ( var editor = _pushTagsStore.Edit() )
			{
				lock ( _lockObject )
				{
					foreach ( var tag in tags )
					{
						editor.Remove(tag);
					}
					_synchronized = false;
				}
			}
		}

		public async Task SynchronizeIfNeededAsync()
		{
			using ( await _syncLock.LockAsync().ConfigureAwait(false) )
			{
				lock ( _lockObject )
				{
					if ( _synchronized ) {
						return;
					}
				}

				var tokenObject = _deviceTokenStorage.GetDeviceToken();
				// The token stays null only until the first SetDeviceToken. Until then nothing is
				// sent and the flag stays false, so a later call retries.
				if ( tokenObject == null ) {
					Events.Utils.Debug.Debugger.Log("Syncing tags: waiting for device token...");
					return;
				}

				IReadOnlyList<PushTag> tagsToSync;
				lock ( _lockObject )
				{
					tagsToSync = _pushTagsStore.RegisteredTags;
				}
				
				Events.Utils.Debug.Debugger.Log(() => string.Format("Syncing tags: [{0}]", string.Join("|", tagsToSync.Select(t => t.Name))));

				await _pushClient.RegisterForPushAsync(tokenObject, tagsToSync).ConfigureAwait(false);

				IReadOnlyList<PushTag> currentTags;
				bool isTokenActual;
				lock ( _lockObject )
				{
					IPushDeviceToken tokenObject2 = _deviceTokenStorage.GetDeviceToken();
					currentTags = _pushTagsStore.RegisteredTags;
					// The tokens are compared by reference. A token set during the await, even an
					// equal one, leaves _synchronized false, so the next call registers again.
					isTokenActual = ReferenceEquals(tokenObject, tokenObject2);
					if ( isTokenActual )
					{
						// Tag names are compared in order. A tag added or removed during the await
						// keeps the flag false and forces another sync.
						_synchronized = Enumerable.SequenceEqual(tagsToSync.Select(t => t.Name), currentTags.Select(t => t.Name));
					}
				}
				
				Events.Utils.Debug.Debugger.Log(() => string.Format("Tags has been synced: [{0}]", string.Join("|", currentTags.Select(t => t.Name))));
			}
		}

		/// <summary>
		/// Holds the latest token. SetDeviceToken rejects null, so once a token is set
		/// GetDeviceToken never returns null again.
		/// </summary>
		private class DeviceTokenStorage
		{
			public DeviceTokenStorage()
			{
			}

			public void SetDeviceToken(IPushDeviceToken deviceToken)
			{
				lock ( _lockObject )
				{
					if ( deviceToken == null )
					{
						throw new ArgumentNullException(nameof(deviceToken));
					}

					_deviceToken = deviceToken;
				}
			}

			public IPushDeviceToken GetDeviceToken()
			{
				return _deviceToken;
			}

			private IPushDeviceToken _deviceToken;
			private object _lockObject = new object();
		}
		
		private readonly IPushClient _pushClient;
		private readonly IPushTagsStore _pushTagsStore;
		private readonly DeviceTokenStorage _deviceTokenStorage;
		/// <summary>
		/// Starts false, so the first sync runs as soon as a token exists.
		/// </summary>
		private bool _synchronized;
		private readonly AsyncLock _syncLock = new AsyncLock();
		private readonly object _lockObject = new object();
	}
}
