using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Graphics;
using Path = System.IO.Path;

namespace Events.Android.Services
{
	/// <summary>
	/// The fonts shipped in the app's "Fonts" assets folder, each looked up by its file name
	/// without the extension (for example "Roboto-Regular" or "menu"). A name with no font file
	/// gives null, and the caller keeps its default typeface.
	/// </summary>
	public sealed class AndroidTypefaceManager : IAndroidTypefaceManager
	{
		private const string FontsFolder = "Fonts";

		private readonly Dictionary<string, Typeface> _typefaces = new Dictionary<string, Typeface>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Loads every .ttf and .otf file of the fonts folder.
		/// </summary>
		public void Initialize()
		{
			var assets = Application.Context.Assets;
			foreach (var file in assets.List(FontsFolder))
			{
				var extension = Path.GetExtension(file);
				if (!string.Equals(extension, ".ttf", StringComparison.OrdinalIgnoreCase)
					&& !string.Equals(extension, ".otf", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

				_typefaces[Path.GetFileNameWithoutExtension(file)] = Typeface.CreateFromAsset(assets, FontsFolder + "/" + file);
			}
		}

		public Typeface GetTypeface(string name)
		{
			Typeface typeface;
			return name != null && _typefaces.TryGetValue(name, out typeface) ? typeface : null;
		}
	}
}
