// Stand-in for Mono.Android's Android.Graphics.Drawables: blank placeholders that keep what they are
// given (colors, bounds, state, layers, level, filters); nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace Android.Graphics.Drawables
{
	/// <summary>
	/// These drawables store what they are given and draw nothing. The base class keeps bounds,
	/// alpha, color filter, level, state and visibility, and PlaceholderDrawable supplies the empty
	/// drawing the subclasses share. StateListDrawable chooses its current drawable by matching the
	/// stored state against each added state set in order.
	/// </summary>
	public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }
	public enum ClipDrawableOrientation { Horizontal = 1, Vertical = 2 }

	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
		int [] state = new int [0];

		protected Drawable () { }
		protected Drawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract int Opacity { get; }
		public abstract void Draw (Canvas canvas);
		public abstract void SetAlpha (int alpha);
		public abstract void SetColorFilter (ColorFilter colorFilter);
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public virtual int MinimumWidth => Math.Max (0, IntrinsicWidth);
		public virtual int MinimumHeight => Math.Max (0, IntrinsicHeight);

		public Rect Bounds { get; set; } = new Rect ();
		/// <summary>
		/// OnBoundsChange runs on every call here, whereas Android calls it only when the bounds
		/// differ and also invalidates the drawable.
		/// </summary>
		public void SetBounds (int left, int top, int right, int bottom)
		{
			Bounds = new Rect (left, top, right, bottom);
			OnBoundsChange (Bounds);
		}
		public void SetBounds (Rect bounds) => SetBounds (bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
		public Rect CopyBounds () => new Rect (Bounds);
		protected virtual void OnBoundsChange (Rect bounds) { }

		public virtual int Alpha { get; set; } = 255;
		public virtual ColorFilter ColorFilter { get; private set; }
		internal void KeepColorFilter (ColorFilter filter) => ColorFilter = filter;
		public virtual void SetColorFilter (Color color, PorterDuff.Mode mode) => SetColorFilter (new PorterDuffColorFilter (color, mode));
		public void SetColorFilter (int color, PorterDuff.Mode mode) => SetColorFilter (new Color (color), mode);
		public void ClearColorFilter () => SetColorFilter (null);
		/// <summary>
		/// Here the tint is kept as a SrcIn color filter, and SetTintList and SetTintMode do
		/// nothing, whereas Android's SetTint goes through the tint list rather than the color
		/// filter.
		/// </summary>
		public virtual void SetTint (int tintColor) => SetColorFilter (new Color (tintColor), PorterDuff.Mode.SrcIn);
		public virtual void SetTintList (ColorStateList tint) { }
		public virtual void SetTintMode (PorterDuff.Mode tintMode) { }

		public int Level { get; private set; }
		public bool SetLevel (int level)
		{
			if (Level == level)
				return false;
			Level = level;
			return OnLevelChange (level);
		}
		protected virtual bool OnLevelChange (int level) => false;

		public virtual bool IsStateful => false;
		public virtual int [] GetState () => state;
		/// <summary>
		/// OnStateChange runs on every call here, even for an equal state set, whereas Android
		/// skips it and returns false when the set is unchanged.
		/// </summary>
		public virtual bool SetState (int [] stateSet)
		{
			state = stateSet ?? new int [0];
			return OnStateChange (state);
		}
		protected virtual bool OnStateChange (int [] state) => false;
		public virtual Drawable Current => this;

		public virtual bool IsVisible { get; private set; } = true;
		public virtual bool SetVisible (bool visible, bool restart)
		{
			var changed = IsVisible != visible;
			IsVisible = visible;
			return changed;
		}

		public ICallback Callback { get; set; }
		public void InvalidateSelf () => Callback?.InvalidateDrawable (this);
		public virtual Drawable Mutate () => this;
		public virtual ConstantState GetConstantState () => null;
		public virtual bool GetPadding (Rect padding)
		{
			padding.Set (0, 0, 0, 0);
			return false;
		}

		public interface ICallback : IJavaObject
		{
			void InvalidateDrawable (Drawable who);
			void ScheduleDrawable (Drawable who, Java.Lang.IRunnable what, long when);
			void UnscheduleDrawable (Drawable who, Java.Lang.IRunnable what);
		}

		[Register ("android/graphics/drawable/Drawable$ConstantState", DoNotGenerateAcw = true)]
		public abstract class ConstantState : Java.Lang.Object
		{
			protected ConstantState () { }
			protected ConstantState (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public abstract Drawable NewDrawable ();
		}
	}

	/// <summary>A placeholder with no intrinsic size (what Resources.GetDrawable hands out for images).</summary>
	public abstract class PlaceholderDrawable : Drawable
	{
		protected PlaceholderDrawable () { }
		protected PlaceholderDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override int Opacity => -3;
		public override void Draw (Canvas canvas) { }
		public override void SetAlpha (int alpha) => Alpha = alpha;
		public override void SetColorFilter (ColorFilter colorFilter) => KeepColorFilter (colorFilter);
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : PlaceholderDrawable
	{
		public ColorDrawable () { }
		public ColorDrawable (Color color) { Color = color; }
		protected ColorDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Color Color { get; set; }
		public override int Opacity => Color.A == 255 ? -1 : Color.A == 0 ? -2 : -3;
	}

	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public class GradientDrawable : PlaceholderDrawable
	{
		public GradientDrawable () { }
		public GradientDrawable (Orientation orientation, int [] colors) { GradientOrientation = orientation; Colors = colors; }
		protected GradientDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Orientation GradientOrientation { get; private set; } = Orientation.TopBottom;
		public void SetOrientation (Orientation orientation) => GradientOrientation = orientation;
		public int [] Colors { get; private set; }
		public void SetColors (int [] colors) => Colors = colors;
		public Color Color { get; private set; }
		public void SetColor (int argb) => SetColor (new Color (argb));
		public void SetColor (Color argb)
		{
			Color = argb;
			Colors = null;
		}
		public void SetColor (ColorStateList colorStateList) => SetColor (new Color (colorStateList?.DefaultColor ?? 0));
		public ShapeType Shape { get; private set; }
		public void SetShape (ShapeType shape) => Shape = shape;
		public float CornerRadius { get; private set; }
		public void SetCornerRadius (float radius) => CornerRadius = radius;
		public float [] CornerRadii { get; private set; }
		public void SetCornerRadii (float [] radii) => CornerRadii = radii;
		public int StrokeWidth { get; private set; }
		public Color StrokeColor { get; private set; }
		public void SetStroke (int width, Color color) { StrokeWidth = width; StrokeColor = color; }
		/// <summary>
		/// Dash width and gap are dropped, and the gradient type and radius setters below ignore
		/// their values, unlike Android.
		/// </summary>
		public void SetStroke (int width, Color color, float dashWidth, float dashGap) => SetStroke (width, color);
		public void SetGradientType (int gradient) { }
		public void SetGradientRadius (float gradientRadius) { }
		public void SetSize (int width, int height) { sizeW = width; sizeH = height; }
		int sizeW = -1, sizeH = -1;
		public override int IntrinsicWidth => sizeW;
		public override int IntrinsicHeight => sizeH;

		[Register ("android/graphics/drawable/GradientDrawable$Orientation", DoNotGenerateAcw = true)]
		public sealed class Orientation : JavaEnum
		{
			Orientation (string name) : base (name) { }
			public static readonly Orientation TopBottom = new Orientation ("TOP_BOTTOM");
			public static readonly Orientation TrBl = new Orientation ("TR_BL");
			public static readonly Orientation RightLeft = new Orientation ("RIGHT_LEFT");
			public static readonly Orientation BrTl = new Orientation ("BR_TL");
			public static readonly Orientation BottomTop = new Orientation ("BOTTOM_TOP");
			public static readonly Orientation BlTr = new Orientation ("BL_TR");
			public static readonly Orientation LeftRight = new Orientation ("LEFT_RIGHT");
			public static readonly Orientation TlBr = new Orientation ("TL_BR");
		}
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public class BitmapDrawable : PlaceholderDrawable
	{
		public BitmapDrawable () { }
		public BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable (Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable (string filepath) { Bitmap = BitmapFactory.DecodeFile (filepath); }
		public BitmapDrawable (Resources res, string filepath) : this (filepath) { }
		public BitmapDrawable (System.IO.Stream @is) { Bitmap = BitmapFactory.DecodeStream (@is); }
		public BitmapDrawable (Resources res, System.IO.Stream @is) : this (@is) { }
		protected BitmapDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Bitmap Bitmap { get; private set; }
		public Paint Paint { get; } = new Paint ();
		public GravityFlags Gravity { get; set; } = GravityFlags.Fill;
		/// <summary>
		/// The bitmap's pixel size is used even when Resources are given, where Android scales it
		/// to the target density.
		/// </summary>
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	[Register ("android/graphics/drawable/StateListDrawable", DoNotGenerateAcw = true)]
	public class StateListDrawable : PlaceholderDrawable
	{
		readonly List<(int [] States, Drawable Drawable)> states = new List<(int [], Drawable)> ();
		public StateListDrawable () { }
		protected StateListDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public void AddState (int [] stateSet, Drawable drawable) => states.Add ((stateSet ?? new int [0], drawable));
		public int StateCount => states.Count;
		public int [] GetStateSet (int index) => states [index].States;
		public Drawable GetStateDrawable (int index) => states [index].Drawable;
		public override bool IsStateful => true;

		/// <summary>The drawable of the first state set matched by the current state.</summary>
		public override Drawable Current {
			get {
				var current = GetState ();
				foreach (var s in states) {
					var match = true;
					foreach (var required in s.States)
						if (required > 0 ? Array.IndexOf (current, required) < 0 : Array.IndexOf (current, -required) >= 0)
							match = false;
					if (match)
						return s.Drawable;
				}
				// When no state set matches, this returns the list itself, where Android returns
				// null.
				return this;
			}
		}
	}

	[Register ("android/graphics/drawable/LayerDrawable", DoNotGenerateAcw = true)]
	public class LayerDrawable : PlaceholderDrawable
	{
		readonly List<Drawable> layers;
		readonly List<int> ids;

		public LayerDrawable (Drawable [] layers)
		{
			this.layers = new List<Drawable> (layers);
			ids = new List<int> (new int [layers.Length]);
			for (var i = 0; i < ids.Count; i++)
				ids [i] = View.NoId;
		}
		protected LayerDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { layers = new List<Drawable> (); ids = new List<int> (); }

		public int NumberOfLayers => layers.Count;
		public Drawable GetDrawable (int index) => layers [index];
		public int GetId (int index) => ids [index];
		public void SetId (int index, int id) => ids [index] = id;
		public int AddLayer (Drawable dr)
		{
			layers.Add (dr);
			ids.Add (View.NoId);
			return layers.Count - 1;
		}
		public Drawable FindDrawableByLayerId (int id)
		{
			for (var i = layers.Count - 1; i >= 0; i--)
				if (ids [i] == id)
					return layers [i];
			return null;
		}
		public bool SetDrawableByLayerId (int id, Drawable drawable)
		{
			var i = ids.LastIndexOf (id);
			if (i < 0)
				return false;
			layers [i] = drawable;
			return true;
		}
		public void SetDrawable (int index, Drawable drawable) => layers [index] = drawable;
		/// <summary>
		/// Insets are ignored here, where Android offsets the layer by them.
		/// </summary>
		public void SetLayerInset (int index, int l, int t, int r, int b) { }
	}

	[Register ("android/graphics/drawable/ClipDrawable", DoNotGenerateAcw = true)]
	public class ClipDrawable : PlaceholderDrawable
	{
		/// <summary>
		/// Gravity and orientation are not stored, and the level never clips anything.
		/// </summary>
		public ClipDrawable (Drawable drawable, GravityFlags gravity, ClipDrawableOrientation orientation) { Drawable = drawable; }
		protected ClipDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Drawable Drawable { get; }
		protected override bool OnLevelChange (int level) => true;
	}

	[Register ("android/graphics/drawable/InsetDrawable", DoNotGenerateAcw = true)]
	public class InsetDrawable : PlaceholderDrawable
	{
		/// <summary>
		/// The insets are not stored, so GetPadding reports none, where Android reports the insets
		/// as padding.
		/// </summary>
		public InsetDrawable (Drawable drawable, int inset) { Drawable = drawable; }
		public InsetDrawable (Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) { Drawable = drawable; }
		protected InsetDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Drawable Drawable { get; }
	}

	[Register ("android/graphics/drawable/RippleDrawable", DoNotGenerateAcw = true)]
	public class RippleDrawable : LayerDrawable
	{
		public RippleDrawable (ColorStateList color, Drawable content, Drawable mask)
			: base (content == null ? new Drawable [0] : new [] { content })
		{
			RippleColor = color;
			Mask = mask;
		}
		protected RippleDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ColorStateList RippleColor { get; private set; }
		public void SetColor (ColorStateList color) => RippleColor = color;
		public Drawable Mask { get; }
	}

	[Register ("android/graphics/drawable/ShapeDrawable", DoNotGenerateAcw = true)]
	public class ShapeDrawable : PlaceholderDrawable
	{
		public ShapeDrawable () { }
		public ShapeDrawable (Shapes.Shape s) { Shape = s; }
		protected ShapeDrawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Shapes.Shape Shape { get; set; }
		public Paint Paint { get; } = new Paint ();
		public int IntrinsicWidthValue { get; set; } = -1;
		public int IntrinsicHeightValue { get; set; } = -1;
		public void SetIntrinsicWidth (int width) => IntrinsicWidthValue = width;
		public void SetIntrinsicHeight (int height) => IntrinsicHeightValue = height;
		public override int IntrinsicWidth => IntrinsicWidthValue;
		public override int IntrinsicHeight => IntrinsicHeightValue;
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	[Register ("android/graphics/drawable/shapes/Shape", DoNotGenerateAcw = true)]
	public abstract class Shape : Java.Lang.Object
	{
		protected Shape () { }
		protected Shape (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public float Width { get; private set; }
		public float Height { get; private set; }
		public void Resize (float width, float height) { Width = width; Height = height; }
		public abstract void Draw (Canvas canvas, Paint paint);
	}

	[Register ("android/graphics/drawable/shapes/RectShape", DoNotGenerateAcw = true)]
	public class RectShape : Shape
	{
		public RectShape () { }
		protected RectShape (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override void Draw (Canvas canvas, Paint paint) { }
	}

	[Register ("android/graphics/drawable/shapes/OvalShape", DoNotGenerateAcw = true)]
	public class OvalShape : RectShape
	{
		public OvalShape () { }
		protected OvalShape (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
