using System;
using Cirrious.MvvmCross.ViewModels;

namespace Events.Components
{
	public interface IUIComponent: IComponent
	{
		Type ViewModelType{ get; }

		MvxBundle Bundle{ get; }

		String SegmentImageName{ get; }

		Boolean IsValid();

		String Icon{ get; }
	}
}
