/*
 * Implements IResource over an MvvmCross file store, using the name as the file path for every
 * operation. Reads copy the whole file into memory, and writes replace the file from a byte array
 * or a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MvvmCross.Plugins.File;

namespace Events.EVResource
{
	public sealed class LocalResource : IResource
	{
		private readonly string _name;
		private readonly IMvxFileStore _fileStore;

		public LocalResource(string name, IMvxFileStore fileStore)
		{
			_name = name;
			_fileStore = fileStore;
		}

		public string Name
		{
			get { return _name; }
		}

		public Uri Uri
		{
			// The name must parse as an absolute URI; a relative path makes this throw
			// UriFormatException.
			get { return new Uri(_name); }
		}

		public bool Exists
		{
			get { return _fileStore.Exists(_name); }
		}

		public void Delete()
		{
			_fileStore.DeleteFile(_name);
		}

		public Stream Open()
		{
			// The file is copied into a memory stream so the store's own stream can close; the
			// copy is rewound to the start, and null is returned when the read fails.
			var memOut = new MemoryStream();
			if(
				_fileStore.TryReadBinaryFile(_name,
				                             @in =>
					                             {
						                             @in.CopyTo(memOut);
						                             return true;
					                             })
				)
			{
				memOut.Position = 0;
				return memOut;
			}
			return null;
		}

		public void WriteToResource(byte[] data)
		{
			_fileStore.WriteFile(_name, data);
		}

		public void WriteToResource(Stream stream)
		{
			// The caller's stream is copied from its current position and is not disposed here.
			_fileStore.WriteFile(_name, a => stream.CopyTo(a));
		}

		bool IResource.Exists
		{
			get { return _fileStore.Exists(_name); }
		}

		#region object

		public override string ToString()
		{
			return string.Format("[LocalResource: Path={0}]", _name);
		}

		#endregion
	}
}
