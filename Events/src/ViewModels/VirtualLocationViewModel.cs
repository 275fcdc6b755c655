/*
 * A location entry with no location of its own: it passes null to the LocationViewModel
 * constructor. It always uses the schedule title string and reports the position given at
 * construction.
 */
using System.Diagnostics;
using Events.Domain.Entities;
using Events.Services;
using Events.Utils;
using MvvmCross.Core.ViewModels;
using Events.Plugins;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
	[DebuggerDisplay("[Location '{Title}' position={Position}]")]
	public class VirtualLocationViewModel : LocationViewModel
	{
		private int _position;

		public VirtualLocationViewModel(int position)
			: base(null)
		{
			_position = position;
		}

		public override string Title => Strings.Title_schedule;

		public override int Position => _position;
	}
}
