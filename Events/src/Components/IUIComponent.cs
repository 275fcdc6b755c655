/*
 * Declares a UI component: its view-model type, parameter bundle, image and icon names, access
 * control and per-conference initialization.
 */
using System;
using Events.Data.Domain.Json;
using MvvmCross.Core.ViewModels;

namespace Events.Components
{
	public interface UIComponent: IComponent
	{
		Type ViewModelType{ get; }

		MvxBundle Bundle{ get; }

		String SegmentImageName{ get; }

		String Icon{ get; }

		Acl Acl{ get; }

		void InitComponent(int conferenceId);
	}
}
