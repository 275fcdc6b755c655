/*
 * An MvvmCross value converter, registered as ImageConverter, that unwraps the platform-neutral
 * Image to its Android Bitmap for binding and wraps a Bitmap back.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Events.PlatformBridge;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
	[ValueConverter("ImageConverter")]
	public class ImageConverter : MvxValueConverter<Image, Bitmap>
	{
		public ImageConverter ()
		{
		}

		protected override Bitmap Convert (Image value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null Image, or one whose raw image is not a Bitmap, yields null.
			return value?.RawImage as Bitmap;
		}

		protected override Image ConvertBack (Bitmap value, Type targetType, object parameter, CultureInfo culture)
		{
			return new Image (value);
		}
	}
}
