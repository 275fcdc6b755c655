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
		/// <summary>
		/// Always returns true in this stub, even when the folder already exists, unlike
		/// java.io.File, which returns false then.
		/// </summary>
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (Path); return true; }
		public bool Delete ()
		{
			if (System.IO.File.Exists (Path)) { System.IO.File.Delete (Path); return true; }
			// Deletes a directory with all its contents in this stub, unlike java.io.File, which
			// fails on a non-empty directory.
			if (System.IO.Directory.Exists (Path)) { System.IO.Directory.Delete (Path, true); return true; }
			return false;
		}
		public string Parent => System.IO.Path.GetDirectoryName (Path);
		public File ParentFile => Parent == null ? null : new File (Parent);
		public bool IsDirectory => System.IO.Directory.Exists (Path);
		public bool IsFile => System.IO.File.Exists (Path);
		public long Length () => IsFile ? new System.IO.FileInfo (Path).Length : 0;
		public string [] List () => IsDirectory ? Array.ConvertAll (System.IO.Directory.GetFileSystemEntries (Path), System.IO.Path.GetFileName) : null;
		public File [] ListFiles () => IsDirectory ? Array.ConvertAll (System.IO.Directory.GetFileSystemEntries (Path), p => new File (p)) : null;
		public bool Mkdir () { System.IO.Directory.CreateDirectory (Path); return true; }

		/// <summary>Makes a new empty file prefix + random + suffix (".tmp" when null) in the folder (the temp folder when null).</summary>
		public static File CreateTempFile (string prefix, string suffix, File directory)
		{
			var dir = directory?.Path ?? System.IO.Path.GetTempPath ();
			System.IO.Directory.CreateDirectory (dir);
			var path = System.IO.Path.Combine (dir, prefix + Guid.NewGuid ().ToString ("N").Substring (0, 10) + (suffix ?? ".tmp"));
			System.IO.File.WriteAllBytes (path, new byte [0]);
			return new File (path);
		}
		public static File CreateTempFile (string prefix, string suffix) => CreateTempFile (prefix, suffix, null);

		public override string ToString () => Path;
	}
}
