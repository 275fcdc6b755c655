using System.Collections.Generic;
using Android.Runtime;
using Android.Widget;
using Events.Domain.Entities;

namespace Events.Android.Controls
{
	/// <summary>
	/// Render data for a speaker list: the speakers to show and the orientation to lay them out in.
	/// </summary>
	class SpeakerListRender : IRender
    {
        public Orientation Orientation { get; set; }

     	public IEnumerable<ContactEntity> Speakers { get; set; }
	}
}
