// Stand-in for MvvmCross 4's binder and binding-name registry (MvvmCross.Binding.Binders): it turns binding texts
// and descriptions into live bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Parse.Binders.Source;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Binders
{
	public interface IMvxBinder
	{
		IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, string bindingText);
		IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, IEnumerable<MvxBindingDescription> bindingDescriptions);
		IMvxUpdateableBinding BindSingle(MvxBindingRequest bindingRequest);
	}

	public class MvxFromTextBinder : IMvxBinder
	{
		public IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, string bindingText)
		{
			var descriptions = Mvx.Resolve<IMvxBindingDescriptionParser>().Parse(bindingText);
			return Bind(source, target, descriptions);
		}

		public IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, IEnumerable<MvxBindingDescription> bindingDescriptions)
		{
			return bindingDescriptions.Select(d => BindSingle(new MvxBindingRequest(source, target, d))).Where(b => b != null).ToList();
		}

		/// <summary>
		/// Null (with a warning) when the target has nothing of that name to bind; a description without a target
		/// name takes the default name of the target's type.
		/// </summary>
		public IMvxUpdateableBinding BindSingle(MvxBindingRequest bindingRequest)
		{
			var description = bindingRequest.Description;
			if (string.IsNullOrEmpty(description.TargetName))
			{
				IMvxBindingNameLookup names;
				string name;
				if (Mvx.TryResolve(out names) && names.TryLookup(bindingRequest.Target.GetType(), out name))
					description.TargetName = name;
			}
			IMvxTargetBinding targetBinding;
			if (!Mvx.Resolve<IMvxTargetBindingFactory>().TryCreateBinding(bindingRequest.Target, description.TargetName, out targetBinding))
			{
				MvxTrace.Warning("Failed to create target binding for {0} on {1}", description, bindingRequest.Target?.GetType().Name);
				return null;
			}
			return new MvxFullBinding(bindingRequest, targetBinding);
		}
	}
}
