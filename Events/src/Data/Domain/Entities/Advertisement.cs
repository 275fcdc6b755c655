/*
 * An advertisement entity that the ConferenceTable attribute maps to "advertisements". It holds
 * display styling (gradient colours, background style, title visibility and colour, logo), the tap
 * action, and contact fields, all as plain settable properties.
 */
using Events.Domain.Entities;

namespace Events.Data.Domain.Entities
{
    [ConferenceTable("advertisements")]
    public sealed class Advertisement : BaseEventEntity
    {
        public Advertisement() : base()
        {
        }

		public string ColorFrom { get; set; }
		public string ColorTo { get; set; }
		public AdvertisementBackgroundStyle BackgroundStyle { get; set; }
		public bool ShowTitle { get; set; }
		public string TitleColor { get; set; }
		public string LogoPath { get; set; }
		public AdvertisementTapAction ActionOnTap { get; set; }
		public string Adress { get; set; }
		public string Description { get; set; }
		public string Email { get; set; }
		public string Fax { get; set; }
		public string Phone { get; set; }
		public string Site { get; set; }
	}
}
