// Stand-in for Mono.Android's java.io.File: a path on this machine.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		public File (string path) { Path = path; }
		public File (File dir, string name) { Path = System.IO.Path.Combine (dir.Path, name); }
		public File (string dir, string name) { Path = System.IO.Path.Combine (dir, name); }
		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public string Name => System.IO.Path.GetFileName (Path);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (Path); return true; }
		public bool Delete ()
		{
			if (System.IO.File.Exists (Path)) { System.IO.File.Delete (Path); return true; }
			if (System.IO.Directory.Exists (Path)) { System.IO.Directory.Delete (Path, true); return true; }
			return false;
		}
		public override string ToString () => Path;
	}
}
