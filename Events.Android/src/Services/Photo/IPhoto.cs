/*
 * A photo identified by a file path string.
 */
using System.IO;

namespace Events.Android.Services.Photo
{
	internal interface IPhoto
	{
		string File { get; }
	}
}
