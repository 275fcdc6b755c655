// Stand-in for MvvmCross 4's MvvmCross.Platform.Platform interfaces.
//
// Text and JSON serialisers, the resource loader, bootstrap actions and the image helper.
using System;
using System.IO;

namespace MvvmCross.Platform.Platform
{
	public interface IMvxTextSerializer
	{
		T DeserializeObject<T>(string inputText);
		object DeserializeObject(Type type, string inputText);
		string SerializeObject(object toSerialise);
	}

	public interface IMvxJsonConverter : IMvxTextSerializer
	{
	}

	public interface IMvxResourceLoader
	{
		bool ResourceExists(string resourcePath);
		string GetTextResource(string resourcePath);
		void GetResourceStream(string resourcePath, Action<Stream> streamAction);

		/// <summary>
		/// Opens the zip archive at archivePath (a resource of the app, else a file of the file store) and
		/// calls entryAction for each entry under folderInArchive ("." for all) with the entry's path below
		/// that folder and a function that opens the entry.
		/// </summary>
		void FillArchiveResourceAndDo(string archivePath, string destinationFolder, string folderInArchive, Action<string, Func<Stream>> entryAction);
	}

	/// <summary>
	/// Run once by the platform set-up for each bootstrap type it finds in the app.
	/// </summary>
	public interface IMvxBootstrapAction
	{
		void Run();
	}

	public interface IMvxImageHelper<T> : IDisposable
		where T : class
	{
		string ImageUrl { get; set; }
		event EventHandler<Core.MvxValueEventArgs<T>> ImageChanged;
	}
}
