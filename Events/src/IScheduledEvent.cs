/*
 * Declares a schedule view model with settable X, Y, Width, Minutes and Title and a read-only
 * style.
 */
using System;
using MvvmCross.Core.ViewModels;
using Events.Data.Domain;

namespace Events
{
	public interface IScheduledEvent: IMvxViewModel
	{
		Int32 X{ get; set; }

		Int32 Width{ get; set; }

		Int32 Minutes{ get; set; }

		Int32 Y{ get; set; }

		String Title{ get; set; }

		EventStyle Type{ get; }
	}
}
