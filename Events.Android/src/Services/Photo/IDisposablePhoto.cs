using System;

namespace Events.Android.Services.Photo
{
	/// <summary>
	/// A photo whose file belongs to the holder; disposing it releases the file.
	/// </summary>
	internal interface IDisposablePhoto : IPhoto, IDisposable
	{
	}
}
