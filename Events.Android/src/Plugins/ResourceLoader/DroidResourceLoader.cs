/*
 * Serves bundled Android assets as seekable streams by copying each asset into a temporary file
 * under the cache directory and handing that file to the caller. The asset manager is resolved
 * lazily from the application context.
 */
using System;
using System.IO;
using Android.Content.Res;
using Events.Plugins.FileStore;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.ResourceLoader.Droid;

namespace Events.Android.Plugins.ResourceLoader
{
	public class DroidResourceLoader : MvxAndroidResourceLoader
	{
		private AssetManager _droidAssets;

		public DroidResourceLoader()
		{
			
		}

		private AssetManager DroidAssets
		{
			get
			{
				if (_droidAssets == null)
				{
					_droidAssets = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.Assets;
				}
				return _droidAssets;
			}
		}

		/// <summary>
		/// The temp path comes from IFileStore, so the file store plugin must be loaded first. The
		/// stream passed to streamAction is positioned at 0 and only valid inside the callback,
		/// because DeleteOnClose removes the file when the using block ends. A null streamAction
		/// still copies the asset.
		/// </summary>
		public override void GetResourceStream(string resourcePath, Action<Stream> streamAction)
		{
			IFileStore storage = Mvx.Resolve<IFileStore>();

			string outputFilepath = storage.GetTempFileName();

			using (Stream source = DroidAssets.Open(resourcePath, Access.Random))
			{
				const int outputBufferSize = 4096;
				using (var output = new FileStream(outputFilepath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, outputBufferSize, FileOptions.DeleteOnClose))
				{
					source.CopyTo(output);
					output.Position = 0;
					streamAction?.Invoke(output);
				}
			}
		}
	}
}
