// Stand-in for MvvmCross 4's source steps (MvvmCross.Binding.Bindings.Source): what a binding reads from its
// data context, through a path, a literal or a combiner, then an optional converter and fallback.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Bindings.Source
{
	public interface IMvxSourceStep : IDisposable
	{
		/// <summary>
		/// The type the value is wanted in (the target's type), given to the converter.
		/// </summary>
		Type TargetType { get; set; }
		Type SourceType { get; }
		object DataContext { get; set; }
		event EventHandler Changed;

		/// <summary>
		/// The converted value, or MvxBindingConstant.UnsetValue / DoNothing.
		/// </summary>
		object GetValue();
		void SetValue(object value);
	}

	public abstract class MvxSourceStep : IMvxSourceStep
	{
		private object _dataContext;

		protected MvxSourceStep(MvxSourceStepDescription description)
		{
			Description = description;
		}

		public MvxSourceStepDescription Description { get; private set; }
		public Type TargetType { get; set; }
		public abstract Type SourceType { get; }
		public event EventHandler Changed;

		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				_dataContext = value;
				OnDataContextChanged();
			}
		}

		protected virtual void OnDataContextChanged()
		{
		}

		protected void RaiseChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected abstract object GetSourceValue();
		protected abstract void SetSourceValue(object value);

		public object GetValue()
		{
			var value = GetSourceValue();
			if (value != MvxBindingConstant.UnsetValue && Description.Converter != null)
			{
				try
				{
					value = Description.Converter.Convert(value, TargetType ?? typeof(object), Description.ConverterParameter, CultureInfo.CurrentUICulture);
				}
				catch (Exception exception)
				{
					MvxTrace.Warning("Converter {0} failed on {1}: {2}", Description.Converter.GetType().Name, value, exception.Message);
					value = MvxBindingConstant.UnsetValue;
				}
			}
			if (value == MvxBindingConstant.UnsetValue && Description.HasFallbackValue)
				return Description.FallbackValue;
			return value;
		}

		public void SetValue(object value)
		{
			if (Description.Converter != null)
			{
				try
				{
					value = Description.Converter.ConvertBack(value, SourceType, Description.ConverterParameter, CultureInfo.CurrentUICulture);
				}
				catch (Exception exception)
				{
					MvxTrace.Warning("Converter {0} cannot convert back {1}: {2}", Description.Converter.GetType().Name, value, exception.Message);
					return;
				}
			}
			if (value == MvxBindingConstant.UnsetValue || value == MvxBindingConstant.DoNothing)
				return;
			SetSourceValue(value);
		}

		public virtual void Dispose()
		{
			Changed = null;
		}

		/// <summary>
		/// Builds the step a description asks for.
		/// </summary>
		public static IMvxSourceStep Create(MvxSourceStepDescription description)
		{
			// MvvmCross picks the step through a registered IMvxSourceStepFactory, by the subclass
			// of the description (path, literal or combiner). Here one description type is tested
			// in this order: a combiner with inner steps wins even if IsLiteral is set, then a
			// literal, and anything else becomes a path step.
			if (description.InnerSteps != null && description.Combiner != null)
				return new MvxCombinerSourceStep(description);
			if (description.IsLiteral)
				return new MvxLiteralSourceStep(description);
			return new MvxPathSourceStep(description);
		}
	}

	public class MvxPathSourceStep : MvxSourceStep
	{
		private readonly MvxSourcePath _path;

		public MvxPathSourceStep(MvxSourceStepDescription description)
			: base(description)
		{
			_path = new MvxSourcePath(description.SourcePropertyPath);
			_path.Changed += (s, e) => RaiseChanged();
		}

		public override Type SourceType
		{
			get { return _path.SourceType; }
		}

		protected override void OnDataContextChanged()
		{
			_path.DataContext = DataContext;
		}

		protected override object GetSourceValue()
		{
			object value;
			return _path.TryGetValue(out value) ? value : MvxBindingConstant.UnsetValue;
		}

		protected override void SetSourceValue(object value)
		{
			_path.SetValue(value);
		}

		public override void Dispose()
		{
			_path.Dispose();
			base.Dispose();
		}
	}

	public class MvxLiteralSourceStep : MvxSourceStep
	{
		public MvxLiteralSourceStep(MvxSourceStepDescription description)
			: base(description)
		{
		}

		public override Type SourceType
		{
			get { return Description.Literal == null ? typeof(object) : Description.Literal.GetType(); }
		}

		protected override object GetSourceValue()
		{
			return Description.Literal;
		}

		protected override void SetSourceValue(object value)
		{
		}
	}

	/// <summary>
	/// Combines the values of its inner steps through a value combiner; changes when any of them changes.
	/// </summary>
	public class MvxCombinerSourceStep : MvxSourceStep
	{
		private readonly List<IMvxSourceStep> _innerSteps;

		public MvxCombinerSourceStep(MvxSourceStepDescription description)
			: base(description)
		{
			_innerSteps = description.InnerSteps.Select(Create).ToList();
			foreach (var step in _innerSteps)
				step.Changed += (s, e) => RaiseChanged();
		}

		public override Type SourceType
		{
			get { return Description.Combiner.SourceType(_innerSteps); }
		}

		protected override void OnDataContextChanged()
		{
			foreach (var step in _innerSteps)
				step.DataContext = DataContext;
		}

		protected override object GetSourceValue()
		{
			object value;
			return Description.Combiner.TryGetValue(_innerSteps, out value) ? value : MvxBindingConstant.UnsetValue;
		}

		protected override void SetSourceValue(object value)
		{
			Description.Combiner.SetValue(_innerSteps, value);
		}

		public override void Dispose()
		{
			foreach (var step in _innerSteps)
				step.Dispose();
			base.Dispose();
		}
	}
}
