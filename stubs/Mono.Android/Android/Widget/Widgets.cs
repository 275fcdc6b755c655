// Stand-in for Mono.Android's Android.Widget: widgets that keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;
		static readonly ICharSequence Empty = new Java.Lang.String (string.Empty);
		ICharSequence text = Empty;
		readonly List<ITextWatcher> watchers = new List<ITextWatcher> ();
		IInputFilter [] filters = new IInputFilter [0];
		IOnEditorActionListener editorActionListener;
		EventHandler<EditorActionEventArgs> editorAction;

		public TextView (Context context) : this (context, null) { }
		public TextView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public TextView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public TextView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			Paint.TextSize = TextSize;
			if (attrs == null)
				return;
			var style = attrs.GetAttributeResourceValue (null, "style", 0);
			if (style != 0)
				ApplyTextAppearance (Android.Host.AppResources.GetStyle (style));
			var appearance = attrs.GetAttributeResourceValue (AndroidNs, "textAppearance", 0);
			if (appearance != 0)
				ApplyTextAppearance (Android.Host.AppResources.GetStyle (appearance));
			var size = Android.Host.Inflation.ReadDimension (context, attrs, "textSize", -1);
			if (size > 0)
				SetTextSize (ComplexUnitType.Px, size);
			var color = Android.Host.Inflation.ReadColor (attrs, "textColor");
			if (color != null)
				SetTextColor (new Color (color.Value));
			var hintColor = Android.Host.Inflation.ReadColor (attrs, "textColorHint");
			if (hintColor != null)
				CurrentHintTextColor = hintColor.Value;
			if (attrs.GetAttributeValue (AndroidNs, "gravity") != null)
				Gravity = (GravityFlags) Android.Host.Inflation.ReadFlags (attrs, "gravity", (int) Gravity);
			var maxLength = attrs.GetAttributeIntValue (AndroidNs, "maxLength", -1);
			if (maxLength >= 0)
				filters = new IInputFilter [] { new InputFilterLengthFilter (maxLength) };
			if (attrs.GetAttributeBooleanValue (AndroidNs, "singleLine", false))
				SetSingleLine (true);
			var lines = attrs.GetAttributeIntValue (AndroidNs, "lines", -1);
			if (lines > 0)
				SetLines (lines);
			var maxLines = attrs.GetAttributeIntValue (AndroidNs, "maxLines", -1);
			if (maxLines > 0)
				MaxLines = maxLines;
			var ellipsize = attrs.GetAttributeIntValue (AndroidNs, "ellipsize", 0);
			if (ellipsize > 0)
				Ellipsize = new TextUtils.TruncateAt? [] { null, TextUtils.TruncateAt.Start, TextUtils.TruncateAt.Middle, TextUtils.TruncateAt.End, TextUtils.TruncateAt.Marquee } [ellipsize];
			var textStyle = attrs.GetAttributeIntValue (AndroidNs, "textStyle", 0);
			if (textStyle != 0)
				SetTypeface (Typeface, (TypefaceStyle) textStyle);
			AllCaps = attrs.GetAttributeBooleanValue (AndroidNs, "textAllCaps", AllCaps);
			LineSpacingExtra = Android.Host.Inflation.ReadDimension (context, attrs, "lineSpacingExtra", 0);
			LineSpacingMultiplier = Android.Host.Inflation.ReadFloat (attrs, "lineSpacingMultiplier", 1f);
			var hint = attrs.GetAttributeValue (AndroidNs, "hint");
			if (hint != null)
				Hint = Android.Host.Inflation.ResolveText (context, hint);
			var t = attrs.GetAttributeValue (AndroidNs, "text");
			if (t != null)
				Text = Android.Host.Inflation.ResolveText (context, t) ?? string.Empty;
		}

		protected TextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		void ApplyTextAppearance (IDictionary<string, string> style)
		{
			if (style.TryGetValue ("textSize", out var size))
				SetTextSize (ComplexUnitType.Px, Android.Host.Inflation.ParseDimension (size));
			if (style.TryGetValue ("textColor", out var color) && Android.Host.AppResources.Resolve (color).StartsWith ("#", StringComparison.Ordinal))
				SetTextColor (new Color (Android.Host.AppResources.ParseColor (color)));
			if (style.TryGetValue ("textAllCaps", out var caps))
				AllCaps = Android.Host.AppResources.Resolve (caps) == "true";
		}


		// ---- Text ----

		public ICharSequence TextFormatted {
			get => text;
			set => SetText (value, BufferType.Normal);
		}

		public string Text {
			get => text?.ToString () ?? string.Empty;
			set => SetText (value == null ? Empty : new Java.Lang.String (value), BufferType.Normal);
		}

		public IEditable EditableText => text as IEditable;
		public int Length () => text.Length ();

		public void SetText (string text, BufferType type) => SetText (text == null ? Empty : new Java.Lang.String (text), type);
		public void SetText (int resid) => Text = Android.Host.Inflation.GetString (Context, resid);
		public void SetText (int resid, BufferType type) => SetText (Android.Host.Inflation.GetString (Context, resid), type);
		public void SetText (char [] text, int start, int len) => Text = new string (text, start, len);
		public void SetText (ICharSequence text) => SetText (text, BufferType.Normal);

		/// <summary>Replaces the text: input filters apply, then text watchers and the text events are
		/// told (before, on, after) as Android does.</summary>
		public virtual void SetText (ICharSequence text, BufferType type)
		{
			text = text ?? Empty;
			foreach (var f in filters) {
				var filtered = f.FilterFormatted (text, 0, text.Length (), new SpannableString (string.Empty), 0, 0);
				if (filtered != null)
					text = filtered;
			}
			if (type == BufferType.Editable || DefaultEditable)
				text = new SpannableStringBuilder (text);
			else if (type == BufferType.Spannable && !(text is ISpannable))
				text = new SpannableString (text);
			var old = this.text;
			var oldLength = old.Length ();
			SendBeforeTextChanged (old, 0, oldLength, text.Length ());
			this.text = text;
			OnTextChanged (text, 0, oldLength, text.Length ());
			SendOnTextChanged (text, 0, oldLength, text.Length ());
			SendAfterTextChanged ();
			RequestLayout ();
		}

		protected virtual bool DefaultEditable => false;

		internal void SendBeforeTextChanged (ICharSequence s, int start, int count, int after)
		{
			foreach (var w in watchers.ToArray ())
				w.BeforeTextChanged (s, start, count, after);
			BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (s, start, count, after));
		}

		internal void SendOnTextChanged (ICharSequence s, int start, int before, int count)
		{
			foreach (var w in watchers.ToArray ())
				w.OnTextChanged (s, start, before, count);
			TextChanged?.Invoke (this, new TextChangedEventArgs (s, start, before, count));
		}

		internal void SendAfterTextChanged ()
		{
			if (watchers.Count == 0 && AfterTextChanged == null)
				return;
			var editable = text as IEditable ?? new SpannableStringBuilder (text);
			foreach (var w in watchers.ToArray ())
				w.AfterTextChanged (editable);
			AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (editable));
		}

		protected virtual void OnTextChanged (ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public void AddTextChangedListener (ITextWatcher watcher) => watchers.Add (watcher);
		public void RemoveTextChangedListener (ITextWatcher watcher) => watchers.Remove (watcher);

		public void Append (string text) => Append (new Java.Lang.String (text));
		public void Append (ICharSequence text)
		{
			var sb = new SpannableStringBuilder (this.text);
			sb.Append (text);
			SetText (sb, this.text is ISpannable ? BufferType.Spannable : BufferType.Normal);
		}

		public void SetFilters (IInputFilter [] filters) => this.filters = filters ?? new IInputFilter [0];
		public IInputFilter [] GetFilters () => filters;

		ICharSequence hint;
		public ICharSequence HintFormatted { get => hint; set { hint = value; RequestLayout (); } }
		public string Hint { get => hint?.ToString (); set => HintFormatted = value == null ? null : new Java.Lang.String (value); }
		public void SetHint (int resid) => Hint = Android.Host.Inflation.GetString (Context, resid);


		// ---- Appearance ----

		float textSize = 14f * DisplayMetrics.Device.ScaledDensity;
		/// <summary>The text size in pixels; the setter takes scaled pixels (sp) as Android's does.</summary>
		public float TextSize {
			get => textSize;
			set => SetTextSize (ComplexUnitType.Sp, value);
		}
		public virtual void SetTextSize (ComplexUnitType unit, float size)
		{
			textSize = TypedValue.ApplyDimension (unit, size, DisplayMetrics.Device);
			Paint.TextSize = textSize;
			RequestLayout ();
		}

		public int CurrentTextColor { get; private set; } = unchecked ((int) 0xDE000000);
		public int CurrentHintTextColor { get; private set; } = unchecked ((int) 0x61000000);
		public Android.Content.Res.ColorStateList TextColors { get; private set; }
		public void SetTextColor (Color color)
		{
			CurrentTextColor = color.ToArgb ();
			TextColors = null;
			Paint.Color = color;
		}
		public void SetTextColor (Android.Content.Res.ColorStateList colors)
		{
			TextColors = colors;
			if (colors != null)
				CurrentTextColor = colors.DefaultColor;
			Paint.Color = new Color (CurrentTextColor);
		}
		public void SetHintTextColor (Color color) => CurrentHintTextColor = color.ToArgb ();
		public void SetLinkTextColor (Color color) => Paint.LinkColor = color.ToArgb ();

		public Typeface Typeface { get => Paint.Typeface ?? Typeface.Default; set => Paint.Typeface = value; }
		public virtual void SetTypeface (Typeface tf) => Typeface = tf;
		public virtual void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create (tf, style);

		public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

		int maxLines = int.MaxValue;
		public virtual int MaxLines { get => maxLines; set { maxLines = value; RequestLayout (); } }
		public virtual void SetMaxLines (int maxLines) => MaxLines = maxLines;
		public int MinLines { get; set; }
		public virtual void SetMinLines (int minLines) => MinLines = minLines;
		public virtual void SetLines (int lines) { MaxLines = lines; MinLines = lines; }
		public bool IsSingleLine { get; private set; }
		public void SetSingleLine () => SetSingleLine (true);
		public virtual void SetSingleLine (bool singleLine)
		{
			IsSingleLine = singleLine;
			MaxLines = singleLine ? 1 : int.MaxValue;
		}
		public virtual int MaxWidth { get; set; } = int.MaxValue;
		public virtual void SetMaxWidth (int maxpixels) => MaxWidth = maxpixels;
		public virtual int MaxHeight { get; set; } = int.MaxValue;
		public virtual void SetMaxHeight (int maxpixels) => MaxHeight = maxpixels;
		public virtual void SetMinWidth (int minpixels) => MinimumWidth = minpixels;
		public virtual void SetMinHeight (int minpixels) => MinimumHeight = minpixels;
		public virtual void SetWidth (int pixels) => MinimumWidth = MaxWidth = pixels;
		public virtual void SetHeight (int pixels) => MinimumHeight = MaxHeight = pixels;
		/// <summary>
		/// SetEms, SetHorizontallyScrolling and SetCursorVisible have empty bodies in this stub.
		/// Android changes the width, the scrolling or the cursor.
		/// </summary>
		public virtual void SetEms (int ems) { }
		public virtual void SetHorizontallyScrolling (bool whether) { }
		public TextUtils.TruncateAt? Ellipsize { get; set; }
		public virtual bool AllCaps { get; set; }
		public virtual void SetAllCaps (bool allCaps) => AllCaps = allCaps;
		public bool IncludeFontPadding { get; set; } = true;
		public virtual bool LinksClickable { get; set; } = true;
		public IMovementMethod MovementMethod { get; set; }
		public override bool OnTouchEvent (MotionEvent e)
		{
			var handled = MovementMethod != null && text is ISpannable spannable && MovementMethod.OnTouchEvent (this, spannable, e);
			return base.OnTouchEvent (e) || handled;
		}
		public virtual bool TextIsSelectable { get; set; }
		public virtual void SetTextIsSelectable (bool selectable) => TextIsSelectable = selectable;
		public virtual void SetCursorVisible (bool visible) { }

		public float LineSpacingExtra { get; private set; }
		public float LineSpacingMultiplier { get; private set; } = 1f;
		public virtual void SetLineSpacing (float add, float mult)
		{
			LineSpacingExtra = add;
			LineSpacingMultiplier = mult;
			RequestLayout ();
		}

		readonly Drawable [] compoundDrawables = new Drawable [4];
		public Drawable [] GetCompoundDrawables () => (Drawable []) compoundDrawables.Clone ();
		void SetCompoundDrawables (Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			compoundDrawables [0] = left;
			compoundDrawables [1] = top;
			compoundDrawables [2] = right;
			compoundDrawables [3] = bottom;
		}
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (Drawable left, Drawable top, Drawable right, Drawable bottom)
			=> SetCompoundDrawables (left, top, right, bottom);
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom)
			=> SetCompoundDrawables (Drawable (left), Drawable (top), Drawable (right), Drawable (bottom));
		public virtual void SetCompoundDrawablesRelativeWithIntrinsicBounds (int start, int top, int end, int bottom)
			=> SetCompoundDrawablesWithIntrinsicBounds (start, top, end, bottom);
		Drawable Drawable (int id) => id == 0 ? null : Android.Host.Inflation.GetDrawable (Context, id);

		/// <summary>
		/// All the padding getters here return the plain padding. Android adds the size and padding
		/// of any compound drawables on that side.
		/// </summary>
		public int CompoundPaddingLeft => PaddingLeft;
		public int CompoundPaddingTop => PaddingTop;
		public int CompoundPaddingRight => PaddingRight;
		public int CompoundPaddingBottom => PaddingBottom;
		public int ExtendedPaddingTop => PaddingTop;
		public int ExtendedPaddingBottom => PaddingBottom;
		public int TotalPaddingLeft => PaddingLeft;
		public int TotalPaddingTop => PaddingTop;
		public int TotalPaddingRight => PaddingRight;
		public int TotalPaddingBottom => PaddingBottom;

		// ---- Measuring the text ----

		TextPaint paint;
		public TextPaint Paint => paint ?? (paint = new TextPaint { TextSize = textSize });
		public Android.Graphics.PaintFlags PaintFlags { get => Paint.Flags; set => Paint.Flags = value; }

		/// <summary>The text laid out at the view's width (words wrapped by an average glyph width).</summary>
		public Layout Layout => new StaticLayout (AllCaps ? new Java.Lang.String (Text.ToUpperInvariant ()) : text, Paint,
			System.Math.Max (1, Width - PaddingLeft - PaddingRight), Layout.Alignment.AlignNormal, LineSpacingMultiplier, LineSpacingExtra, IncludeFontPadding);
		public int LineCount => System.Math.Min (MaxLines, Layout.LineCount);
		public int LineHeight => (int) System.Math.Round (Paint.GetFontMetricsInt (null) * LineSpacingMultiplier + LineSpacingExtra);
		internal override int WrapContentHeight ()
			=> System.Math.Max (MinimumHeight, System.Math.Max (MinLines, System.Math.Max (1, LineCount)) * LineHeight + PaddingTop + PaddingBottom);

		// ---- Editor actions and selection ----

		public event EventHandler<EditorActionEventArgs> EditorAction {
			add { editorActionListener = null; editorAction += value; }
			remove { editorAction -= value; }
		}
		public void SetOnEditorActionListener (IOnEditorActionListener l)
		{
			editorAction = null;
			editorActionListener = l;
		}

		/// <summary>Performs an editor action as the keyboard's action key does.</summary>
		public virtual void OnEditorAction (ImeAction actionCode)
		{
			if (editorAction != null) {
				var e = new EditorActionEventArgs (true, actionCode, null);
				editorAction (this, e);
				if (e.Handled)
					return;
			}
			if (editorActionListener != null && editorActionListener.OnEditorAction (this, actionCode, null))
				return;
			// This stub hides the keyboard for Go, Send and Search as well as Done, and moves no
			// focus for Next or Previous. Android hides the keyboard only for Done and moves focus
			// for Next and Previous.
			if (actionCode == ImeAction.Done || actionCode == ImeAction.Go || actionCode == ImeAction.Send || actionCode == ImeAction.Search)
				((InputMethodManager) Android.Host.Inflation.GetUiService (Context, "input_method")).HideSoftInputFromWindow (WindowToken, HideSoftInputFlags.None);
		}

		public int SelectionStart { get; protected set; } = -1;
		public int SelectionEnd { get; protected set; } = -1;
		public bool HasSelection => SelectionStart >= 0 && SelectionStart != SelectionEnd;

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction (TextView v, ImeAction actionId, KeyEvent e);
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}

		[Register ("android/widget/TextView$BufferType", DoNotGenerateAcw = true)]
		public sealed class BufferType : Java.Lang.Enum
		{
			readonly string name;
			BufferType (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
			public static readonly BufferType Normal = new BufferType ("NORMAL");
			public static readonly BufferType Spannable = new BufferType ("SPANNABLE");
			public static readonly BufferType Editable = new BufferType ("EDITABLE");
			public override bool Equals (object obj) => ReferenceEquals (this, obj);
			public override int GetHashCode () => name.GetHashCode ();
			public override string ToString () => name;
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText (Context context) : this (context, null) { }
		public EditText (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public EditText (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public EditText (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
			if (!(TextFormatted is IEditable))
				SetText (TextFormatted, BufferType.Editable);
		}
		protected EditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected override bool DefaultEditable => true;

		public override void SetText (ICharSequence text, BufferType type)
		{
			base.SetText (text, BufferType.Editable);
			SelectionStart = SelectionEnd = TextFormatted.Length ();
		}

		public void SetSelection (int index) => SetSelection (index, index);
		public void SetSelection (int start, int stop)
		{
			var length = TextFormatted.Length ();
			if (start < 0 || start > length || stop < 0 || stop > length)
				throw new Java.Lang.RuntimeException ($"setSpan ({start} ... {stop}) ends beyond length {length}");
			SelectionStart = start;
			SelectionEnd = stop;
		}
		public void SelectAll () => SetSelection (0, TextFormatted.Length ());
		public void ExtendSelection (int index) => SetSelection (SelectionStart, index);
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button (Context context) : this (context, null) { }
		public Button (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public Button (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public Button (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = true;
			Focusable = true;
			Gravity = GravityFlags.Center;
		}
		protected Button (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
	public abstract class CompoundButton : Button
	{
		bool isChecked;

		protected CompoundButton (Context context) : this (context, null) { }
		protected CompoundButton (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			Gravity = GravityFlags.CenterVertical | GravityFlags.Start;
			isChecked = attrs?.GetAttributeBooleanValue (Android.Host.XmlAttributeSet.AndroidNamespace, "checked", false) ?? false;
		}
		protected CompoundButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual bool Checked {
			get => isChecked;
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				RefreshDrawableState ();
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
			}
		}
		public virtual void Toggle () => Checked = !Checked;

		/// <summary>A tap toggles the button, then its click handlers run.</summary>
		public override bool PerformClick ()
		{
			Toggle ();
			base.PerformClick ();
			// This stub always returns true. Android returns the result of the base PerformClick,
			// which is false when no click handler ran.
			return true;
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CheckBox (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;

		public ImageView (Context context) : this (context, null) { }
		public ImageView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			var src = attrs.GetAttributeResourceValue (AndroidNs, "src", 0);
			if (src != 0)
				SetImageResource (src);
			var scale = attrs.GetAttributeValue (AndroidNs, "scaleType");
			if (scale != null)
				SetScaleType (ScaleType.Parse (scale));
			AdjustViewBounds = attrs.GetAttributeBooleanValue (AndroidNs, "adjustViewBounds", false);
		}
		protected ImageView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The image: a blank placeholder drawable (from a resource, a bitmap or given).</summary>
		public Drawable Drawable { get; private set; }
		/// <summary>The resource the image was last set from, 0 if none.</summary>
		public int ImageResource { get; private set; }

		public virtual void SetImageResource (int resId)
		{
			ImageResource = resId;
			Drawable = resId == 0 ? null : Android.Host.Inflation.GetDrawable (Context, resId);
			RequestLayout ();
		}
		public virtual void SetImageDrawable (Drawable drawable)
		{
			ImageResource = 0;
			Drawable = drawable;
			RequestLayout ();
		}
		public virtual void SetImageBitmap (Bitmap bm) => SetImageDrawable (bm == null ? null : new BitmapDrawable (Resources, bm));
		/// <summary>
		/// This stub loads no image. The drawable is set to null and only the URI is kept, while
		/// Android decodes the image from the URI.
		/// </summary>
		public virtual void SetImageURI (Android.Net.Uri uri)
		{
			ImageUri = uri;
			SetImageDrawable (null);
		}
		public Android.Net.Uri ImageUri { get; private set; }

		ScaleType scaleType = ScaleType.FitCenter;
		public ScaleType GetScaleType () => scaleType;
		public virtual void SetScaleType (ScaleType scaleType) => this.scaleType = scaleType ?? throw new NullPointerException ();
		public Matrix ImageMatrix { get; set; } = new Matrix ();
		public virtual bool AdjustViewBounds { get; set; }
		public virtual void SetAdjustViewBounds (bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
		public virtual int MaxWidth { get; set; } = int.MaxValue;
		public virtual int MaxHeight { get; set; } = int.MaxValue;
		public virtual void SetMaxWidth (int maxWidth) => MaxWidth = maxWidth;
		public virtual void SetMaxHeight (int maxHeight) => MaxHeight = maxHeight;
		public virtual bool CropToPadding { get; set; }
		public int ImageAlpha { get; set; } = 255;
		public virtual void SetAlpha (int alpha) => ImageAlpha = alpha;

		public ColorFilter ColorFilter { get; private set; }
		public virtual void SetColorFilter (ColorFilter cf) => ColorFilter = cf;
		public void SetColorFilter (Color color) => SetColorFilter (color, PorterDuff.Mode.SrcAtop);
		public void SetColorFilter (int color) => SetColorFilter (new Color (color), PorterDuff.Mode.SrcAtop);
		public void SetColorFilter (Color color, PorterDuff.Mode mode) => SetColorFilter (new PorterDuffColorFilter (color, mode));
		public void SetColorFilter (int color, PorterDuff.Mode mode) => SetColorFilter (new PorterDuffColorFilter (new Color (color), mode));
		public void ClearColorFilter () => ColorFilter = null;

		[Register ("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
		public sealed class ScaleType : Java.Lang.Enum
		{
			readonly string name;
			ScaleType (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
			public static readonly ScaleType Matrix = new ScaleType ("MATRIX");
			public static readonly ScaleType FitXy = new ScaleType ("FIT_XY");
			public static readonly ScaleType FitStart = new ScaleType ("FIT_START");
			public static readonly ScaleType FitCenter = new ScaleType ("FIT_CENTER");
			public static readonly ScaleType FitEnd = new ScaleType ("FIT_END");
			public static readonly ScaleType Center = new ScaleType ("CENTER");
			public static readonly ScaleType CenterCrop = new ScaleType ("CENTER_CROP");
			public static readonly ScaleType CenterInside = new ScaleType ("CENTER_INSIDE");
			internal static ScaleType Parse (string xml)
			{
				switch (xml) {
				case "matrix": case "0": return Matrix;
				case "fitXY": case "1": return FitXy;
				case "fitStart": case "2": return FitStart;
				case "fitEnd": case "4": return FitEnd;
				case "center": case "5": return Center;
				case "centerCrop": case "6": return CenterCrop;
				case "centerInside": case "7": return CenterInside;
				default: return FitCenter;
				}
			}
			public override bool Equals (object obj) => ReferenceEquals (this, obj);
			public override int GetHashCode () => name.GetHashCode ();
			public override string ToString () => name;
		}
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : this (context, null) { }
		public ImageButton (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = true;
			Focusable = true;
		}
		protected ImageButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;
		int progress, secondaryProgress, max = 100;

		public ProgressBar (Context context) : this (context, null) { }
		public ProgressBar (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			var style = attrs?.GetAttributeValue (null, "style");
			Indeterminate = !(style != null && style.IndexOf ("Horizontal", StringComparison.OrdinalIgnoreCase) >= 0);
			ProgressDrawable = NewProgressDrawable ();
			IndeterminateDrawable = new ColorDrawable (Color.Transparent);
			if (attrs == null)
				return;
			Indeterminate = attrs.GetAttributeBooleanValue (AndroidNs, "indeterminate", Indeterminate);
			Max = attrs.GetAttributeIntValue (AndroidNs, "max", max);
			Progress = attrs.GetAttributeIntValue (AndroidNs, "progress", 0);
			SecondaryProgress = attrs.GetAttributeIntValue (AndroidNs, "secondaryProgress", 0);
		}
		protected ProgressBar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		// The horizontal style's drawable: background, secondary progress and progress layers.
		static LayerDrawable NewProgressDrawable ()
		{
			var layers = new LayerDrawable (new Drawable [] {
				new ColorDrawable (Color.LightGray),
				new ClipDrawable (new ColorDrawable (Color.Gray), GravityFlags.Left, ClipDrawableOrientation.Horizontal),
				new ClipDrawable (new ColorDrawable (Color.DarkGray), GravityFlags.Left, ClipDrawableOrientation.Horizontal),
			});
			layers.SetId (0, Android.Resource.Id.Background);
			layers.SetId (1, 16908303);
			layers.SetId (2, Android.Resource.Id.Progress);
			return layers;
		}

		public virtual bool Indeterminate { get; set; }
		public virtual int Max { get => max; set { max = System.Math.Max (0, value); if (progress > max) progress = max; } }
		public virtual int Progress {
			get => Indeterminate ? 0 : progress;
			set {
				// This stub stores the value even while Indeterminate. Android ignores SetProgress
				// while the bar is indeterminate.
				progress = System.Math.Max (0, System.Math.Min (max, value));
				if (ProgressDrawable is LayerDrawable l && l.FindDrawableByLayerId (Android.Resource.Id.Progress) is Drawable d)
					d.SetLevel (max == 0 ? 0 : (int) (10000L * progress / max));
			}
		}
		public virtual int SecondaryProgress { get => secondaryProgress; set => secondaryProgress = System.Math.Max (0, System.Math.Min (max, value)); }
		public void IncrementProgressBy (int diff) => Progress = progress + diff;
		public void IncrementSecondaryProgressBy (int diff) => SecondaryProgress = secondaryProgress + diff;
		public Drawable ProgressDrawable { get; set; }
		public Drawable IndeterminateDrawable { get; set; }
		internal override int WrapContentHeight () => Indeterminate ? 96 : 8;
	}

	[Register ("android/widget/Space", DoNotGenerateAcw = true)]
	public sealed class Space : View
	{
		public Space (Context context) : base (context) { Visibility = ViewStates.Invisible; }
		public Space (Context context, IAttributeSet attrs) : base (context, attrs) { if (Visibility == ViewStates.Visible) Visibility = ViewStates.Invisible; }
		public Space (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { if (Visibility == ViewStates.Visible) Visibility = ViewStates.Invisible; }
		Space (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public enum ToastLength { Short = 0, Long = 1 }

	/// <summary>A toast: Show () appends it to Device.Toasts (the device keeps every toast shown).</summary>
	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public class Toast : Java.Lang.Object
	{
		public Toast (Context context) { Context = context; }
		protected Toast (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }
		public ToastLength Duration { get; set; }
		public View View { get; set; }
		public GravityFlags Gravity { get; private set; }
		public int XOffset { get; private set; }
		public int YOffset { get; private set; }
		public bool IsShown { get; private set; }

		/// <summary>The toast's text (its message view's text).</summary>
		public string Text => (View?.FindViewById (Android.Resource.Id.Message) as TextView ?? View as TextView)?.Text;

		public static Toast MakeText (Context context, string text, ToastLength duration)
		{
			var toast = new Toast (context) { Duration = duration };
			toast.View = new TextView (context) { Id = Android.Resource.Id.Message, Text = text };
			return toast;
		}
		public static Toast MakeText (Context context, ICharSequence text, ToastLength duration)
		{
			var toast = MakeText (context, text?.ToString (), duration);
			((TextView) toast.View).TextFormatted = text;
			return toast;
		}
		public static Toast MakeText (Context context, int resId, ToastLength duration) => MakeText (context, Android.Host.Inflation.GetString (context, resId), duration);

		public void SetText (string s) => SetText (new Java.Lang.String (s));
		public void SetText (ICharSequence s)
		{
			var tv = View?.FindViewById (Android.Resource.Id.Message) as TextView ?? View as TextView
				?? throw new RuntimeException ("This Toast was not created with Toast.makeText()");
			tv.TextFormatted = s;
		}
		public void SetText (int resId) => SetText (Android.Host.Inflation.GetString (Context, resId));
		public void SetGravity (GravityFlags gravity, int xOffset, int yOffset)
		{
			Gravity = gravity;
			XOffset = xOffset;
			YOffset = yOffset;
		}

		public virtual void Show ()
		{
			if (View == null)
				throw new RuntimeException ("setView must have been called");
			IsShown = true;
			Android.Host.Device.AddToast (this);
		}

		public virtual void Cancel () => IsShown = false;
	}
}
