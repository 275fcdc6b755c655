// Stand-in for MvvmCross 4's Android target bindings (MvvmCross.Binding.Droid.Target): the base of view bindings
// and the built-in ones for text, visibility, clicks, checks, colours and bitmaps.
using System;
using System.Windows.Input;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Visibility;

namespace MvvmCross.Binding.Droid.Target
{
	public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
	{
		protected MvxAndroidTargetBinding(object target)
			: base(target)
		{
		}

		protected IMvxAndroidGlobals AndroidGlobals
		{
			get { return Mvx.Resolve<IMvxAndroidGlobals>(); }
		}
	}

	/// <summary>
	/// TextView.Text; on an EditText two-way by default, following what is typed.
	/// </summary>
	public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding, IMvxReadableTargetBinding
	{
		private bool _subscribed;

		public MvxTextViewTextTargetBinding(TextView target)
			: base(target)
		{
		}

		protected TextView TextView
		{
			get { return (TextView)Target; }
		}

		public override Type TargetType
		{
			get { return typeof(string); }
		}

		public override MvxBindingMode DefaultMode
		{
			get { return Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
		}

		protected override bool ShouldSkipSetValueForViewSpecificReasons(object target, object value)
		{
			return ((TextView)target).Text == ((string)value ?? string.Empty);
		}

		protected override void SetValueImpl(object target, object value)
		{
			((TextView)target).Text = (string)value;
		}

		public bool TryGetValue(out object value)
		{
			value = TextView?.Text;
			return TextView != null;
		}

		public override void SubscribeToEvents()
		{
			var view = TextView;
			if (view == null || _subscribed)
				return;
			_subscribed = true;
			view.AfterTextChanged += OnAfterTextChanged;
		}

		private void OnAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
		{
			FireValueChanged(TextView?.Text);
		}

		protected override void Dispose(bool isDisposing)
		{
			var view = TextView;
			if (isDisposing && _subscribed && view != null)
				view.AfterTextChanged -= OnAfterTextChanged;
			base.Dispose(isDisposing);
		}
	}

	/// <summary>
	/// TextView.TextFormatted; a plain string is shown as it is.
	/// </summary>
	public class MvxTextViewTextFormattedTargetBinding : MvxAndroidTargetBinding
	{
		public MvxTextViewTextFormattedTargetBinding(TextView target)
			: base(target)
		{
		}

		public override Type TargetType
		{
			get { return typeof(Java.Lang.ICharSequence); }
		}

		protected override object MakeSafeValue(object value)
		{
			var text = value as string;
			return text != null ? new Java.Lang.String(text) : value;
		}

		protected override void SetValueImpl(object target, object value)
		{
			((TextView)target).TextFormatted = value as Java.Lang.ICharSequence;
		}
	}

	public enum MvxVisibilityBindingKind
	{
		Visibility,
		Visible,
		Hidden
	}

	/// <summary>
	/// Visibility takes a ViewStates, an MvxVisibility or a bool (true: visible); Visible takes a truthy value
	/// (false: gone); Hidden the opposite.
	/// </summary>
	public class MvxViewVisibilityTargetBinding : MvxAndroidTargetBinding
	{
		private readonly MvxVisibilityBindingKind _kind;

		public MvxViewVisibilityTargetBinding(View target, MvxVisibilityBindingKind kind)
			: base(target)
		{
			_kind = kind;
		}

		public override Type TargetType
		{
			get { return _kind == MvxVisibilityBindingKind.Visibility ? typeof(ViewStates) : typeof(bool); }
		}

		protected override object MakeSafeValue(object value)
		{
			if (_kind != MvxVisibilityBindingKind.Visibility)
				return IsTrue(value);
			if (value is ViewStates)
				return value;
			if (value is MvxVisibility)
				return (MvxVisibility)value == MvxVisibility.Visible ? ViewStates.Visible : ViewStates.Gone;
			if (value is int)
				return (ViewStates)(int)value;
			return IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
		}

		protected override void SetValueImpl(object target, object value)
		{
			var view = (View)target;
			if (_kind == MvxVisibilityBindingKind.Visibility)
				view.Visibility = (ViewStates)value;
			else
				view.Visibility = ((bool)value ^ _kind == MvxVisibilityBindingKind.Hidden) ? ViewStates.Visible : ViewStates.Gone;
		}

		private static bool IsTrue(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			var text = value as string;
			if (text != null)
				return text.Length > 0;
			if (value is int || value is long || value is double || value is float || value is decimal)
				return Convert.ToDouble(value) != 0;
			return true;
		}
	}

	/// <summary>
	/// Click or LongClick runs the bound command when it can execute; the view is enabled only while it can.
	/// </summary>
	public class MvxViewClickBinding : MvxAndroidTargetBinding
	{
		private readonly bool _longClick;
		private ICommand _command;

		public MvxViewClickBinding(View target, bool longClick = false)
			: base(target)
		{
			_longClick = longClick;
			if (longClick)
				target.LongClick += OnLongClick;
			else
				target.Click += OnClick;
		}

		public override Type TargetType
		{
			get { return typeof(ICommand); }
		}

		protected override void SetValueImpl(object target, object value)
		{
			if (_command != null)
				_command.CanExecuteChanged -= OnCanExecuteChanged;
			_command = value as ICommand;
			if (_command != null)
				_command.CanExecuteChanged += OnCanExecuteChanged;
			RefreshEnabledState();
		}

		private void OnCanExecuteChanged(object sender, EventArgs e)
		{
			RefreshEnabledState();
		}

		private void RefreshEnabledState()
		{
			var view = Target as View;
			// When no command is bound, this stub leaves the view's Enabled state as it was,
			// whereas the MvvmCross click binding disables the view.
			if (view != null && _command != null)
				view.Enabled = _command.CanExecute(null);
		}

		private void OnClick(object sender, EventArgs e)
		{
			Execute();
		}

		private void OnLongClick(object sender, View.LongClickEventArgs e)
		{
			e.Handled = Execute();
		}

		private bool Execute()
		{
			var command = _command;
			if (command == null || !command.CanExecute(null))
				return false;
			command.Execute(null);
			return true;
		}

		protected override void Dispose(bool isDisposing)
		{
			var view = Target as View;
			if (isDisposing)
			{
				if (view != null && _longClick)
					view.LongClick -= OnLongClick;
				else if (view != null)
					view.Click -= OnClick;
				if (_command != null)
					_command.CanExecuteChanged -= OnCanExecuteChanged;
			}
			base.Dispose(isDisposing);
		}
	}

	/// <summary>
	/// CompoundButton.Checked, two-way by default.
	/// </summary>
	public class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding, IMvxReadableTargetBinding
	{
		private bool _subscribed;

		public MvxCompoundButtonCheckedTargetBinding(CompoundButton target)
			: base(target)
		{
		}

		public override Type TargetType
		{
			get { return typeof(bool); }
		}

		public override MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.TwoWay; }
		}

		protected override void SetValueImpl(object target, object value)
		{
			((CompoundButton)target).Checked = (bool)value;
		}

		public bool TryGetValue(out object value)
		{
			var button = Target as CompoundButton;
			value = button != null && button.Checked;
			return button != null;
		}

		public override void SubscribeToEvents()
		{
			var button = Target as CompoundButton;
			if (button == null || _subscribed)
				return;
			_subscribed = true;
			button.CheckedChange += OnCheckedChange;
		}

		private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			FireValueChanged(e.IsChecked);
		}

		protected override void Dispose(bool isDisposing)
		{
			var button = Target as CompoundButton;
			if (isDisposing && _subscribed && button != null)
				button.CheckedChange -= OnCheckedChange;
			base.Dispose(isDisposing);
		}
	}

	/// <summary>
	/// A colour given as an Android Color, an MvxColor, an ARGB int or a "#..." text; applied by the action.
	/// </summary>
	public class MvxColorTargetBinding : MvxAndroidTargetBinding
	{
		private readonly Action<View, Color> _apply;

		public MvxColorTargetBinding(View target, Action<View, Color> apply)
			: base(target)
		{
			_apply = apply;
		}

		public override Type TargetType
		{
			get { return typeof(Color); }
		}

		protected override object MakeSafeValue(object value)
		{
			if (value is Color)
				return value;
			var mvxColor = value as MvxColor;
			if (mvxColor != null)
				return new Color(mvxColor.ARGB);
			if (value is int)
				return new Color((int)value);
			var text = value as string;
			if (!string.IsNullOrEmpty(text))
				return new Color(text.ColorFromHexString().ARGB);
			return Color.Transparent;
		}

		protected override void SetValueImpl(object target, object value)
		{
			_apply((View)target, (Color)value);
		}
	}

	/// <summary>
	/// ImageView's bitmap ("Bitmap").
	/// </summary>
	public class MvxImageViewBitmapTargetBinding : MvxAndroidTargetBinding
	{
		public MvxImageViewBitmapTargetBinding(ImageView target)
			: base(target)
		{
		}

		public override Type TargetType
		{
			get { return typeof(Bitmap); }
		}

		protected override void SetValueImpl(object target, object value)
		{
			((ImageView)target).SetImageBitmap((Bitmap)value);
		}
	}
}
