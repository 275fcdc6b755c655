// Stand-in for MvvmCross 4's MvxImageView (MvvmCross.Binding.Droid.Views): an image view bound by URL, shown
// through the DownloadCache plugin's image helper when one is registered.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Droid.Views
{
	[Register("mvvmcross.binding.droid.views.MvxImageView")]
	public class MvxImageView : ImageView
	{
		private IMvxImageHelper<Bitmap> _imageHelper;
		private string _imageUrl;

		public MvxImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public MvxImageView(Context context)
			: base(context)
		{
		}

		protected MvxImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The URL (or local path) shown; kept as it is when no image helper is registered.
		/// </summary>
		public string ImageUrl
		{
			get { return _imageUrl; }
			set
			{
				_imageUrl = value;
				var helper = ImageHelper;
				if (helper == null)
					return;
				var paths = helper as IMvxImageHelperPaths;
				if (paths != null)
				{
					paths.DefaultImagePath = DefaultImagePath;
					paths.ErrorImagePath = ErrorImagePath;
				}
				helper.ImageUrl = value;
			}
		}

		public string DefaultImagePath { get; set; }
		public string ErrorImagePath { get; set; }

		protected IMvxImageHelper<Bitmap> ImageHelper
		{
			get
			{
				if (_imageHelper == null && Mvx.TryResolve(out _imageHelper))
					_imageHelper.ImageChanged += OnImageChanged;
				return _imageHelper;
			}
		}

		private void OnImageChanged(object sender, MvxValueEventArgs<Bitmap> e)
		{
			var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
			if (dispatcher != null)
				dispatcher.RequestMainThreadAction(() => SetImageBitmap(e.Value));
			else
				SetImageBitmap(e.Value);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _imageHelper != null)
			{
				_imageHelper.ImageChanged -= OnImageChanged;
				_imageHelper.Dispose();
				_imageHelper = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// An image helper that also shows a default image while loading and an error image on failure.
	/// </summary>
	public interface IMvxImageHelperPaths
	{
		string DefaultImagePath { get; set; }
		string ErrorImagePath { get; set; }
	}
}
