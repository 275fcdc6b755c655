/*
 * Runs the "indoor" update: after download it posts IndoorMapUpdated, and on apply it runs the
 * base apply, then starts loading map images.
 */
using System;

using MvvmCross.Platform;
using MvvmCross.Plugins.File;

using Events.Services.Update;
using Events.Utils;

namespace Events.Services.Update.Behavior
{

	sealed class IndoorMapUpdateStrategy : BaseUpdateStrategy<IndoorMapUpdate>
	{
		public IndoorMapUpdateStrategy(
			IUpdateManager updateManager,
			ConferenceContext context,
			Uri baseUpdateUri,
			NotificationCenter notificationsCenter,
			String localeString)
			: base(updateManager, context, baseUpdateUri, localeString, notificationsCenter)
		{
		}

		protected override void UpdateDownloaded()
		{
			base.UpdateDownloaded();
			_notificationsCenter.PostNotification(this, StandartNotificationsList.IndoorMapUpdated, null);
		}

		public override void ApplyUpdate()
		{
			// Captured before base.ApplyUpdate so the image loading uses this update even if the
			// base call changes Update.
			IndoorMapUpdate update = Update;
			base.ApplyUpdate();

			if (update != null)
			{
				if (update.CanUpdate)
				{
					// Reached only when CanUpdate holds, since GetResourceLoader enumerates the
					// content list.
					ResourceLoader loader = update.GetResourceLoader(_context, _baseUpdateUri);
					if (loader != null)
					{
						_logger.Info("Start loading resources");
						loader.Start();
					}
				}
			}
		}

		protected override string VersionKey
		{
			get
			{
				return "indoor";
			}
		}
	}
}
