/*
 * Supplies navigation bundles for UI components by their exact runtime type. Web view, networking
 * and my-office components get a bundle asking for the view to be recreated, and every other
 * component gets null.
 */
using System;
using System.Collections.Generic;
using Events.IOC;
using Events.Components;
using Events.Components.Impl;
using MvvmCross.Core.ViewModels;

namespace Events.Components
{
	[Implementation(Scope = Scope.Singleton)]
	internal sealed class ViewModelPresentationContract : IViewModelPresentationContract
	{
		private readonly IDictionary<Type, BundleCreator> _bundleCreatorByComponentTypeMap = new Dictionary<Type, BundleCreator>();

		public ViewModelPresentationContract() {
			// The flag is stored as the string "True" because bundle data holds string values.
			_bundleCreatorByComponentTypeMap.Add(typeof(WebViewComponent), (c) => new MvxBundle { Data = { {"events.recreate_view", true.ToString()} } });
			_bundleCreatorByComponentTypeMap.Add(typeof(NetworkingComponent), (c) => new MvxBundle { Data = { {"events.recreate_view", true.ToString()} } });
			_bundleCreatorByComponentTypeMap.Add(typeof(MyOfficeComponent), (c) => new MvxBundle { Data = { {"events.recreate_view", true.ToString()} } });
		}

		public MvxBundle PresentationBundleForComponent<T>(T component) where T : UIComponent
		{
			BundleCreator bundleCreator;
			MvxBundle result = null;

			// The lookup uses GetType(), so subclasses of the mapped types don't match and get
			// null.
			if (_bundleCreatorByComponentTypeMap.TryGetValue(component.GetType(), out bundleCreator))
			{
				result = bundleCreator(component); 
			}

			return result;
		}

		private delegate MvxBundle BundleCreator(UIComponent component);
	}
}
