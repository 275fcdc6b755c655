// Stand-in for MvvmCross 4's navigation requests and presentation hints (MvvmCross.Core.ViewModels).
//
// A request names the view model to show, its parameters, its presentation values and who asked for it.
using System;
using System.Collections.Generic;

namespace MvvmCross.Core.ViewModels
{
	public enum MvxRequestedByType
	{
		Unknown,
		Bookmark,
		UserAction,
		Other,
		AutomatedService,
		ParentViewModel,
		FullLifetime,
		PopNavigation
	}

	public class MvxRequestedBy
	{
		public static MvxRequestedBy UserAction
		{
			get { return new MvxRequestedBy(MvxRequestedByType.UserAction); }
		}

		public MvxRequestedBy()
			: this(MvxRequestedByType.Unknown)
		{
		}

		public MvxRequestedBy(MvxRequestedByType requestedByType, string requestedByAdditionalInfo = null)
		{
			Type = requestedByType;
			AdditionalInfo = requestedByAdditionalInfo;
		}

		public MvxRequestedByType Type { get; set; }
		public string AdditionalInfo { get; set; }
	}

	public class MvxViewModelRequest
	{
		public MvxViewModelRequest()
		{
		}

		public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
		{
			ViewModelType = viewModelType;
			// The bundle's data is copied here, and a missing bundle gives an empty dictionary.
			// MvvmCross keeps the bundle's own Data, and null for a missing bundle.
			ParameterValues = Copy(parameterBundle);
			PresentationValues = Copy(presentationBundle);
			RequestedBy = requestedBy;
		}

		public Type ViewModelType { get; set; }
		public IDictionary<string, string> ParameterValues { get; set; }
		public IDictionary<string, string> PresentationValues { get; set; }
		public MvxRequestedBy RequestedBy { get; set; }

		public static MvxViewModelRequest GetDefaultRequest(Type viewModelType)
		{
			return new MvxViewModelRequest(viewModelType, null, null, new MvxRequestedBy());
		}

		private static IDictionary<string, string> Copy(IMvxBundle bundle)
		{
			return bundle == null || bundle.Data == null ? new Dictionary<string, string>() : new Dictionary<string, string>(bundle.Data);
		}
	}

	public class MvxViewModelRequest<TViewModel> : MvxViewModelRequest
		where TViewModel : IMvxViewModel
	{
		public MvxViewModelRequest(IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
			: base(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy)
		{
		}
	}

	public abstract class MvxPresentationHint
	{
	}

	public class MvxClosePresentationHint : MvxPresentationHint
	{
		public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
		{
			ViewModelToClose = viewModelToClose;
		}

		public IMvxViewModel ViewModelToClose { get; private set; }
	}
}
