// Stand-in for MvvmCross 4's fluent bindings (MvvmCross.Binding.BindingContext):
// owner.CreateBindingSet<TOwner, TViewModel>().Bind(view).For(v => v.Prop).To(vm => vm.Path)...Apply().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using BindingFlags = System.Reflection.BindingFlags;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.ValueConverters;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Binding.BindingContext
{
	public interface IMvxApplicable
	{
		void Apply();
	}

	/// <summary>
	/// One binding being described: its target, target property, source path, converter, fallback and mode.
	/// </summary>
	public abstract class MvxBaseFluentBindingDescription<TTarget> : IMvxApplicable
		where TTarget : class
	{
		private readonly IMvxBindingContextOwner _owner;

		protected MvxBaseFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
		{
			_owner = owner;
			Target = target;
			BindingDescription = new MvxBindingDescription();
		}

		protected TTarget Target { get; private set; }
		protected MvxBindingDescription BindingDescription { get; private set; }

		protected MvxSourceStepDescription Source
		{
			get { return BindingDescription.Source; }
		}

		/// <summary>
		/// Binds the target to the owner's current data context and registers the binding in the owner's context.
		/// </summary>
		public virtual void Apply()
		{
			var context = _owner.BindingContext;
			if (context == null)
				throw new MvxException("Apply called on {0} before it has a binding context", _owner.GetType().Name);
			var binding = Mvx.Resolve<IMvxBinder>().BindSingle(new MvxBindingRequest(context.DataContext, Target, BindingDescription));
			if (binding != null)
				context.RegisterBinding(Target, binding);
		}

		protected void SetConverter(IMvxValueConverter converter, object converterParameter)
		{
			Source.Converter = converter;
			Source.ConverterParameter = converterParameter;
		}

		protected static IMvxValueConverter FindConverter(string converterName)
		{
			var converter = Mvx.Resolve<IMvxValueConverterLookup>().Find(converterName);
			if (converter == null)
				throw new MvxException("Could not find named converter {0}", converterName);
			return converter;
		}

		/// <summary>
		/// "a.B.C" from x => x.a.B.C, with indexers as [key]; the lambda's own parameter gives "".
		/// </summary>
		protected static string PathOf(LambdaExpression expression)
		{
			var parts = new List<string>();
			var current = expression.Body;
			while (true)
			{
				while (current is UnaryExpression)
					current = ((UnaryExpression)current).Operand;
				var member = current as MemberExpression;
				if (member != null)
				{
					parts.Insert(0, "." + member.Member.Name);
					current = member.Expression;
					continue;
				}
				var call = current as MethodCallExpression;
				if (call != null && call.Method.Name == "get_Item" && call.Arguments.Count == 1)
				{
					parts.Insert(0, "[" + Evaluate(call.Arguments[0]) + "]");
					current = call.Object;
					continue;
				}
				var index = current as BinaryExpression;
				if (index != null && index.NodeType == ExpressionType.ArrayIndex)
				{
					parts.Insert(0, "[" + Evaluate(index.Right) + "]");
					current = index.Left;
					continue;
				}
				if (current is ParameterExpression)
					break;
				throw new MvxException("Binding expression {0} is not a property path", expression);
			}
			return string.Concat(parts).TrimStart('.');
		}

		private static object Evaluate(Expression expression)
		{
			return Expression.Lambda(expression).Compile().DynamicInvoke();
		}
	}

	public class MvxFluentBindingDescription<TTarget, TSource> : MvxBaseFluentBindingDescription<TTarget>
		where TTarget : class
	{
		private readonly IMvxFluentBindingSet _set;

		public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target, IMvxFluentBindingSet set = null)
			: base(owner, target)
		{
			_set = set;
		}

		public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
		{
			BindingDescription.TargetName = targetPropertyName;
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
		{
			return For(PathOf(targetPropertyPath));
		}

		public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
		{
			Source.SourcePropertyPath = sourcePropertyPath;
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
		{
			return To(PathOf(sourceProperty));
		}

		public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
		{
			BindingDescription.Mode = mode;
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> OneWay()
		{
			return Mode(MvxBindingMode.OneWay);
		}

		public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
		{
			return Mode(MvxBindingMode.TwoWay);
		}

		public MvxFluentBindingDescription<TTarget, TSource> OneTime()
		{
			return Mode(MvxBindingMode.OneTime);
		}

		public MvxFluentBindingDescription<TTarget, TSource> OneWayToSource()
		{
			return Mode(MvxBindingMode.OneWayToSource);
		}

		public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
		{
			return WithConversion(FindConverter(converterName), converterParameter);
		}

		public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
		{
			SetConverter(converter, converterParameter);
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TValueConverter>(object converterParameter = null)
			where TValueConverter : IMvxValueConverter, new()
		{
			return WithConversion(new TValueConverter(), converterParameter);
		}

		public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
		{
			Source.FallbackValue = fallback;
			Source.HasFallbackValue = true;
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> FallbackValue(object fallback)
		{
			return WithFallback(fallback);
		}

		public MvxFluentBindingDescription<TTarget, TSource> CommandParameter(object parameter)
		{
			return WithConversion(new MvxCommandParameterValueConverter(), parameter);
		}

		/// <summary>
		/// Goes on with the next binding of the set this one belongs to.
		/// </summary>
		public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
			where TChildTarget : class
		{
			// MvvmCross's own descriptions have no Bind, so there each further binding starts
			// again from the set. Here the chain can go on from a description, and the new
			// description is added to the same set.
			return ((MvxFluentBindingDescriptionSetBase<TSource>)_set).Bind(childTarget);
		}

		/// <summary>
		/// At the end of a chain of the set's bindings, applies all of the set's bindings not applied yet.
		/// </summary>
		public override void Apply()
		{
			// This differs from MvvmCross, where Apply on one description binds only that one.
			// Here, while the set still holds this description, the whole set is applied and
			// emptied, so a chain ending in Apply binds everything bound through the set so far.
			// Because the set empties its list before applying, each description's own Apply then
			// finds Holds false and binds alone, without calling back into the set. Once the set
			// has been applied, or when the description was made outside a set, this binds just
			// this description.
			if (_set is MvxFluentBindingDescriptionSetBase<TSource> set && set.Holds(this))
				set.Apply();
			else
				base.Apply();
		}
	}

	public class MvxFluentBindingDescription<TTarget> : MvxBaseFluentBindingDescription<TTarget>
		where TTarget : class
	{
		public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
			: base(owner, target)
		{
		}

		public MvxFluentBindingDescription<TTarget> For(string targetPropertyName)
		{
			BindingDescription.TargetName = targetPropertyName;
			return this;
		}

		public MvxFluentBindingDescription<TTarget> For(Expression<Func<TTarget, object>> targetPropertyPath)
		{
			return For(PathOf(targetPropertyPath));
		}

		public MvxFluentBindingDescription<TTarget> To(string sourcePropertyPath)
		{
			Source.SourcePropertyPath = sourcePropertyPath;
			return this;
		}

		public MvxFluentBindingDescription<TTarget> To<TSource>(Expression<Func<TSource, object>> sourceProperty)
		{
			return To(PathOf(sourceProperty));
		}

		public MvxFluentBindingDescription<TTarget> Mode(MvxBindingMode mode)
		{
			BindingDescription.Mode = mode;
			return this;
		}

		public MvxFluentBindingDescription<TTarget> OneWay()
		{
			return Mode(MvxBindingMode.OneWay);
		}

		public MvxFluentBindingDescription<TTarget> TwoWay()
		{
			return Mode(MvxBindingMode.TwoWay);
		}

		public MvxFluentBindingDescription<TTarget> OneTime()
		{
			return Mode(MvxBindingMode.OneTime);
		}

		public MvxFluentBindingDescription<TTarget> OneWayToSource()
		{
			return Mode(MvxBindingMode.OneWayToSource);
		}

		public MvxFluentBindingDescription<TTarget> WithConversion(string converterName, object converterParameter = null)
		{
			SetConverter(FindConverter(converterName), converterParameter);
			return this;
		}

		public MvxFluentBindingDescription<TTarget> WithConversion(IMvxValueConverter converter, object converterParameter = null)
		{
			SetConverter(converter, converterParameter);
			return this;
		}

		public MvxFluentBindingDescription<TTarget> WithFallback(object fallback)
		{
			Source.FallbackValue = fallback;
			Source.HasFallbackValue = true;
			return this;
		}

		public MvxFluentBindingDescription<TTarget> CommandParameter(object parameter)
		{
			SetConverter(new MvxCommandParameterValueConverter(), parameter);
			return this;
		}
	}

	public interface IMvxFluentBindingSet
	{
	}

	public abstract class MvxFluentBindingDescriptionSetBase<TSource> : IMvxFluentBindingSet, IMvxApplicable, IDisposable
	{
		private readonly IMvxBindingContextOwner _owner;
		private readonly List<IMvxApplicable> _descriptions = new List<IMvxApplicable>();

		protected MvxFluentBindingDescriptionSetBase(IMvxBindingContextOwner owner)
		{
			_owner = owner;
		}

		public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
			where TChildTarget : class
		{
			var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget, this);
			_descriptions.Add(description);
			return description;
		}

		/// <summary>
		/// Applies every binding described in the set, in order.
		/// </summary>
		public virtual void Apply()
		{
			var pending = _descriptions.ToArray();
			_descriptions.Clear();
			foreach (var description in pending)
				description.Apply();
		}

		internal bool Holds(IMvxApplicable description) => _descriptions.Contains(description);

		public void Dispose()
		{
		}
	}

	public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : MvxFluentBindingDescriptionSetBase<TSource>
		where TOwningTarget : class, IMvxBindingContextOwner
	{
		private readonly TOwningTarget _bindingContextOwner;

		public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
			: base(bindingContextOwner)
		{
			_bindingContextOwner = bindingContextOwner;
		}

		/// <summary>
		/// A binding whose target is the owner itself.
		/// </summary>
		public MvxFluentBindingDescription<TOwningTarget, TSource> Bind()
		{
			return Bind(_bindingContextOwner);
		}
	}

	public static class MvxBindingContextOwnerExtensions
	{
		public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
			where TTarget : class, IMvxBindingContextOwner
		{
			return new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);
		}

		public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this TTarget target)
			where TTarget : class, IMvxBindingContextOwner
		{
			return new MvxFluentBindingDescription<TTarget>(target, target);
		}

		public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this IMvxBindingContextOwner owner, TTarget target)
			where TTarget : class
		{
			return new MvxFluentBindingDescription<TTarget>(owner, target);
		}

		public static void DelayBind(this IMvxBindingContextOwner owner, Action action)
		{
			owner.BindingContext.DelayBind(action);
		}

		/// <summary>
		/// Disposes all the owner's bindings, then sets to null its properties marked [MvxSetToNullAfterBinding].
		/// </summary>
		public static void ClearAllBindings(this IMvxBindingContextOwner owner)
		{
			owner.BindingContext?.ClearAllBindings();
			foreach (var property in owner.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (property.CanWrite && !property.PropertyType.IsValueType && property.GetIndexParameters().Length == 0
					&& property.GetCustomAttributes(typeof(Attributes.MvxSetToNullAfterBindingAttribute), true).Any())
					property.SetValue(owner, null);
			}
		}

		public static void ClearBindings(this IMvxBindingContextOwner owner, object target)
		{
			owner.BindingContext?.ClearBindings(target);
		}

		public static void AddBinding(this IMvxBindingContextOwner owner, object target, IMvxUpdateableBinding binding)
		{
			owner.BindingContext.RegisterBinding(target, binding);
		}
	}
}
