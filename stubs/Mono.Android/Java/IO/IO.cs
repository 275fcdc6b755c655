// Stand-in for Mono.Android's java.io exceptions and Serializable.
using System;
using Android.Runtime;

namespace Java.IO
{
	public interface ISerializable : IJavaObject { }

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception
	{
		public IOException () { }
		public IOException (string message) : base (message) { }
	}

	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException () { }
		public FileNotFoundException (string message) : base (message) { }
	}
}
