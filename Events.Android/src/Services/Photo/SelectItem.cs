/*
 * Defines the two dialog entries, Gallery with Id 0 and Camera with Id 1, compared by Id.
 */
using System.Collections.Generic;

namespace Events.Android.Services.Photo
{
	internal sealed class SelectItem
	{
		public static readonly SelectItem Gallery = new SelectItem(Strings.Android_selectPhoto_chooseImage, 0);
		public static readonly SelectItem Camera = new SelectItem(Strings.Android_selectPhoto_takePhoto, 1);

		/// <summary>
		/// This order sets the dialog positions, and ClickListener matches a tapped position
		/// against Id, so each Id must equal its item's index.
		/// </summary>
		public static IEnumerable<SelectItem> All()
		{
			return new[] { Gallery, Camera };
		}

		private readonly string _name;
		private readonly int _id;

		private SelectItem(string name, int id)
		{
			_name = name;
			_id = id;
		}

		public string Name
		{
			get 
			{
				return _name;
			}
		}

		public int Id
		{
			get 
			{
				return _id;
			}
		}

		public override string ToString()
		{
			return string.Format("[SelectItem {0}]", _name);
		}

		public override bool Equals(object obj)
		{
			// A null or non-SelectItem obj yields null, which never equals _id.
			return (obj as SelectItem)?._id == _id;
		}

		public override int GetHashCode()
		{
			return _id;
		}
	}
}
