/*
 * Gallery screen model that loads every gallery entity from the accessor, sorts them by Order, and
 * wraps each in a read-only item for binding. The title comes from the name of the conference's
 * Gallery component, falling back to the afterparty title string.
 */
using System.Collections.Generic;
using System.Linq;
using Events.DAL;
using Events.Domain;
using Events.Conference;
using Events.Components.Impl;

namespace Events.ViewModels
{
	public class GalleryViewModel : BaseViewModel
	{
		private readonly IAfterpartyAccessor _accessor;
		private readonly IConference _conference;

		public GalleryViewModel(IAfterpartyAccessor accessor, IConference conference)
		{
			_accessor = accessor;
			_conference = conference;
		}

		private readonly List<GalleryItem> _items = new List<GalleryItem>();
		public IList<GalleryItem> Items
		{
			get { return _items; }
		}

		public override void Start()
		{
			base.Start();
			// Clearing first means a repeated Start refills the list instead of appending
			// duplicates. The same list instance is kept, and a plain List raises no change
			// notification.
			_items.Clear();

			_items.AddRange(
				_accessor.All()
					.OrderBy(x => x.Order)
					.Select(x => new GalleryItem(x)));			
		}

		/// <summary>
		/// True only from two items upward; a single image gives false.
		/// </summary>
		public bool MoreThanOnePage { get { return Items.Count() > 1; } }

		public override string Title 
		{ 
			get 
			{ 
				var component = _conference.Settings.GetComponent (typeof(GalleryComponent)) as GalleryComponent;
				// The fallback applies both when no Gallery component is configured and when its
				// Name is null.
				return component != null ? component.Name ?? Strings.Title_afterparty : Strings.Title_afterparty;
			} 
		}

		public override string ScreenName { get { return "Gallery"; } }
	}

	public sealed class GalleryItem
	{
		private readonly GalleryItemEntity _model;

		internal GalleryItem (GalleryItemEntity model)
		{
			_model = model;
		}

		/// <summary>
		/// A null description becomes an empty string, while the URL is passed through exactly as
		/// stored.
		/// </summary>
		public string ImageDescription { get { return _model.ImageDescription ?? string.Empty; } }
		public string ImageUrl { get { return _model.ImageUrl; } }
	}
}
