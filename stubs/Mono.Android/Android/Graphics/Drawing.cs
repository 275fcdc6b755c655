// Stand-in for Mono.Android's Android.Graphics drawing types: paint (with text measured by an average
// glyph width), canvas (draws nothing), geometry (Rect, RectF, Point, Matrix with real math, Path) and
// the filters and effects a paint carries.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	/// <summary>
	/// Paint, Canvas and Path keep their state in managed fields rather than in a Java peer. Paint
	/// derives every text measure from TextSize alone, Canvas tracks only its matrix and save
	/// depth, and Path records operations as strings. Matrix does real affine arithmetic but
	/// ignores the perspective row when inverting or mapping.
	/// </summary>
	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32,
		LinearText = 64, SubpixelText = 128, DevKernText = 256, EmbeddedBitmapText = 1024,
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		public Paint () { }
		public Paint (PaintFlags flags) { Flags = flags; }
		public Paint (Paint paint) { Set (paint); }
		protected Paint (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Copies fewer attributes than Android's Paint.set: TextScaleX is not copied, so new
		/// Paint(src) measures at scale 1 even when src was stretched.
		/// </summary>
		public void Set (Paint src)
		{
			Flags = src.Flags;
			Color = src.Color;
			TextSize = src.TextSize;
			Typeface = src.Typeface;
			StrokeWidth = src.StrokeWidth;
			style = src.style;
			PathEffect = src.PathEffect;
			ColorFilter = src.ColorFilter;
		}

		public PaintFlags Flags { get; set; }
		public Color Color { get; set; } = Color.Black;
		public int Alpha { get => Color.A; set => Color = new Color (value, Color.R, Color.G, Color.B); }
		public void SetARGB (int a, int r, int g, int b) => Color = new Color (a, r, g, b);
		public float TextSize { get; set; } = 12f;
		public float TextScaleX { get; set; } = 1f;
		public Typeface Typeface { get; set; }
		public Typeface SetTypeface (Typeface typeface) => Typeface = typeface;
		public float StrokeWidth { get; set; }
		Style style = Style.Fill;
		public Style GetStyle () => style;
		public void SetStyle (Style style) => this.style = style;
		bool Flag (PaintFlags f) => (Flags & f) != 0;
		void SetFlag (PaintFlags f, bool on) => Flags = on ? Flags | f : Flags & ~f;
		public bool AntiAlias { get => Flag (PaintFlags.AntiAlias); set => SetFlag (PaintFlags.AntiAlias, value); }
		public bool Dither { get => Flag (PaintFlags.Dither); set => SetFlag (PaintFlags.Dither, value); }
		public bool FilterBitmap { get => Flag (PaintFlags.FilterBitmap); set => SetFlag (PaintFlags.FilterBitmap, value); }
		public bool UnderlineText { get => Flag (PaintFlags.UnderlineText); set => SetFlag (PaintFlags.UnderlineText, value); }
		public bool StrikeThruText { get => Flag (PaintFlags.StrikeThruText); set => SetFlag (PaintFlags.StrikeThruText, value); }
		public bool FakeBoldText { get => Flag (PaintFlags.FakeBoldText); set => SetFlag (PaintFlags.FakeBoldText, value); }
		public PathEffect PathEffect { get; private set; }
		public PathEffect SetPathEffect (PathEffect effect) => PathEffect = effect;
		public ColorFilter ColorFilter { get; private set; }
		public ColorFilter SetColorFilter (ColorFilter filter) => ColorFilter = filter;

		// Text is measured with an average glyph width of half the text size.
		public float MeasureText (string text) => (text?.Length ?? 0) * TextSize * 0.5f * TextScaleX;
		/// <summary>
		/// Ignores the characters and uses only the range, without Android's bounds check. For
		/// example, start 2 and end 7 at TextSize 20 give 5 * 20 * 0.5 = 50 for any string. Android
		/// also throws on null text, where the single-string overload here returns 0.
		/// </summary>
		public float MeasureText (string text, int start, int end) => (end - start) * TextSize * 0.5f * TextScaleX;
		public float MeasureText (Java.Lang.ICharSequence text, int start, int end) => MeasureText (text?.ToString (), start, end);
		public float MeasureText (char [] text, int index, int count) => count * TextSize * 0.5f * TextScaleX;
		/// <summary>
		/// Bounds come from fixed fractions of the text size, not from glyph outlines. At TextSize
		/// 12 with three characters the rect is (0, -9, 18, 3), since 12 * 0.75 = 9, 3 * 12 * 0.5 =
		/// 18, and 12 * 0.2 = 2.4 rounds up to 3.
		/// </summary>
		public void GetTextBounds (string text, int start, int end, Rect bounds)
			=> bounds.Set (0, (int) -Math.Ceiling (TextSize * 0.75f), (int) Math.Ceiling (MeasureText (text, start, end)), (int) Math.Ceiling (TextSize * 0.2f));
		public void GetTextBounds (char [] text, int index, int count, Rect bounds) => GetTextBounds (new string (text), index, index + count, bounds);
		/// <summary>
		/// Ascent, descent, spacing and metrics are fixed multiples of TextSize rather than values
		/// read from the typeface, so Typeface and FakeBoldText change nothing. At TextSize 20 the
		/// ascent is -18.6 and the descent is 4.8.
		/// </summary>
		public float Ascent () => -TextSize * 0.93f;
		public float Descent () => TextSize * 0.24f;
		public float FontSpacing => TextSize * 1.17f;
		public FontMetrics GetFontMetrics () => new FontMetrics { Top = -TextSize * 1.06f, Ascent = Ascent (), Descent = Descent (), Bottom = TextSize * 0.27f, Leading = 0 };
		public FontMetricsInt GetFontMetricsInt ()
		{
			var m = GetFontMetrics ();
			return new FontMetricsInt { Top = (int) Math.Floor (m.Top), Ascent = (int) Math.Round (m.Ascent), Descent = (int) Math.Round (m.Descent), Bottom = (int) Math.Ceiling (m.Bottom), Leading = 0 };
		}
		/// <summary>Fills the metrics (when given) and returns the line spacing in pixels.</summary>
		public int GetFontMetricsInt (FontMetricsInt fmi)
		{
			var m = GetFontMetricsInt ();
			if (fmi != null) {
				fmi.Top = m.Top; fmi.Ascent = m.Ascent; fmi.Descent = m.Descent; fmi.Bottom = m.Bottom; fmi.Leading = m.Leading;
			}
			return m.Descent - m.Ascent + m.Leading;
		}

		[Register ("android/graphics/Paint$FontMetrics", DoNotGenerateAcw = true)]
		public class FontMetrics : Java.Lang.Object
		{
			public FontMetrics () { }
			protected FontMetrics (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public float Top { get; set; }
			public float Ascent { get; set; }
			public float Descent { get; set; }
			public float Bottom { get; set; }
			public float Leading { get; set; }
		}

		[Register ("android/graphics/Paint$FontMetricsInt", DoNotGenerateAcw = true)]
		public class FontMetricsInt : Java.Lang.Object
		{
			public FontMetricsInt () { }
			protected FontMetricsInt (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int Top { get; set; }
			public int Ascent { get; set; }
			public int Descent { get; set; }
			public int Bottom { get; set; }
			public int Leading { get; set; }
		}

		[Register ("android/graphics/Paint$Style", DoNotGenerateAcw = true)]
		public sealed class Style : JavaEnum
		{
			Style (string name) : base (name) { }
			public static readonly Style Fill = new Style ("FILL");
			public static readonly Style Stroke = new Style ("STROKE");
			public static readonly Style FillAndStroke = new Style ("FILL_AND_STROKE");
		}

	}

	/// <summary>A Java enum constant made by managed code (compared by reference, named).</summary>
	public abstract class JavaEnum : Java.Lang.Enum
	{
		readonly string name;
		protected JavaEnum (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
		public override bool Equals (object obj) => ReferenceEquals (this, obj);
		public override int GetHashCode () => name.GetHashCode ();
		public override string ToString () => name;
	}

	/// <summary>Draws nothing; keeps its bitmap, size and the save/restore depth.</summary>
	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		int saveCount = 1;
		public Canvas () { }
		public Canvas (Bitmap bitmap) { SetBitmap (bitmap); }
		protected Canvas (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Bitmap Bitmap { get; private set; }
		public void SetBitmap (Bitmap bitmap) => Bitmap = bitmap;
		public int Width => Bitmap?.Width ?? 0;
		public int Height => Bitmap?.Height ?? 0;
		/// <summary>
		/// The getter hands out the live matrix, so changing it moves the canvas; Android's
		/// getMatrix returns a copy.
		/// </summary>
		public Matrix Matrix { get; set; } = new Matrix ();
		public int SaveCount => saveCount;
		public int Save () => saveCount++;
		public int SaveLayer (RectF bounds, Paint paint) => Save ();
		public int SaveLayerAlpha (RectF bounds, int alpha) => Save ();
		public void Restore ()
		{
			if (saveCount <= 1)
				throw new Java.Lang.IllegalStateException ("Underflow in restore - more restores than saves");
			saveCount--;
		}
		/// <summary>
		/// A count above the current depth raises the depth here, whereas Android leaves the save
		/// stack unchanged.
		/// </summary>
		public void RestoreToCount (int count) => saveCount = Math.Max (1, count);
		public void Translate (float dx, float dy) => Matrix.PreTranslate (dx, dy);
		public void Scale (float sx, float sy) => Matrix.PreScale (sx, sy);
		public void Scale (float sx, float sy, float px, float py) => Matrix.PreScale (sx, sy, px, py);
		public void Rotate (float degrees) => Matrix.PreRotate (degrees);
		public void Rotate (float degrees, float px, float py) => Matrix.PreRotate (degrees, px, py);
		public void Concat (Matrix matrix) => Matrix.PreConcat (matrix);
		/// <summary>
		/// No clip is tracked, so every clip call reports true, while Android returns false when
		/// the resulting clip is empty.
		/// </summary>
		public bool ClipRect (Rect rect) => true;
		public bool ClipRect (RectF rect) => true;
		public bool ClipRect (int left, int top, int right, int bottom) => true;
		public bool ClipRect (float left, float top, float right, float bottom) => true;
		public bool ClipPath (Path path) => true;
		public void DrawColor (Color color) { }
		public void DrawColor (Color color, PorterDuff.Mode mode) { }
		public void DrawARGB (int a, int r, int g, int b) { }
		public void DrawRGB (int r, int g, int b) { }
		public void DrawPaint (Paint paint) { }
		public void DrawPoint (float x, float y, Paint paint) { }
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawLines (float [] pts, Paint paint) { }
		public void DrawRect (Rect r, Paint paint) { }
		public void DrawRect (RectF rect, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint) { }
		public void DrawRoundRect (float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
		public void DrawOval (RectF oval, Paint paint) { }
		public void DrawCircle (float cx, float cy, float radius, Paint paint) { }
		public void DrawArc (RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
		public void DrawPath (Path path, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Matrix matrix, Paint paint) { }
		public void DrawText (string text, float x, float y, Paint paint) { }
		public void DrawText (string text, int start, int end, float x, float y, Paint paint) { }
		public void DrawText (Java.Lang.ICharSequence text, int start, int end, float x, float y, Paint paint) { }
		public void DrawText (char [] text, int index, int count, float x, float y, Paint paint) { }
		public void DrawTextOnPath (string text, Path path, float hOffset, float vOffset, Paint paint) { }
	}

	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		public Rect () { }
		public Rect (int left, int top, int right, int bottom) { Set (left, top, right, bottom); }
		public Rect (Rect r) { if (r != null) Set (r.Left, r.Top, r.Right, r.Bottom); }
		Rect (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width () => Right - Left;
		public int Height () => Bottom - Top;
		public int CenterX () => (Left + Right) >> 1;
		public int CenterY () => (Top + Bottom) >> 1;
		public float ExactCenterX () => (Left + Right) * 0.5f;
		public float ExactCenterY () => (Top + Bottom) * 0.5f;
		public bool IsEmpty => Left >= Right || Top >= Bottom;
		public void SetEmpty () => Set (0, 0, 0, 0);
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public void Set (Rect src) => Set (src.Left, src.Top, src.Right, src.Bottom);
		public void Offset (int dx, int dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
		public void OffsetTo (int newLeft, int newTop) => Offset (newLeft - Left, newTop - Top);
		public void Inset (int dx, int dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
		public bool Contains (int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
		public bool Contains (Rect r) => Left < Right && Top < Bottom && Left <= r.Left && Top <= r.Top && Right >= r.Right && Bottom >= r.Bottom;
		public bool Intersect (Rect r) => Intersect (r.Left, r.Top, r.Right, r.Bottom);
		public bool Intersect (int left, int top, int right, int bottom)
		{
			if (Left < right && left < Right && Top < bottom && top < Bottom) {
				Set (Math.Max (Left, left), Math.Max (Top, top), Math.Min (Right, right), Math.Min (Bottom, bottom));
				return true;
			}
			return false;
		}
		public static bool Intersects (Rect a, Rect b) => a.Left < b.Right && b.Left < a.Right && a.Top < b.Bottom && b.Top < a.Bottom;
		public void Union (Rect r) => Union (r.Left, r.Top, r.Right, r.Bottom);
		public void Union (int left, int top, int right, int bottom)
		{
			if (left >= right || top >= bottom)
				return;
			if (IsEmpty)
				Set (left, top, right, bottom);
			else
				Set (Math.Min (Left, left), Math.Min (Top, top), Math.Max (Right, right), Math.Max (Bottom, bottom));
		}
		public override bool Equals (object obj) => obj is Rect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;
		public override int GetHashCode () => ((Left * 31 + Top) * 31 + Right) * 31 + Bottom;
		public override string ToString () => $"Rect({Left}, {Top} - {Right}, {Bottom})";
	}

	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public class RectF : Java.Lang.Object
	{
		public RectF () { }
		public RectF (float left, float top, float right, float bottom) { Set (left, top, right, bottom); }
		public RectF (RectF r) { if (r != null) Set (r.Left, r.Top, r.Right, r.Bottom); }
		public RectF (Rect r) { if (r != null) Set (r.Left, r.Top, r.Right, r.Bottom); }
		protected RectF (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
		public float Width () => Right - Left;
		public float Height () => Bottom - Top;
		public float CenterX () => (Left + Right) * 0.5f;
		public float CenterY () => (Top + Bottom) * 0.5f;
		public bool IsEmpty => Left >= Right || Top >= Bottom;
		public void Set (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public void Set (RectF src) => Set (src.Left, src.Top, src.Right, src.Bottom);
		public void Set (Rect src) => Set (src.Left, src.Top, src.Right, src.Bottom);
		public void Offset (float dx, float dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
		public void Inset (float dx, float dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
		public bool Contains (float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
		/// <summary>
		/// Math.Round rounds halves to even, so 2.5 becomes 2 here where Android's RectF.round
		/// gives 3; 3.5 becomes 4 in both.
		/// </summary>
		public void Round (Rect dst) => dst.Set ((int) Math.Round (Left), (int) Math.Round (Top), (int) Math.Round (Right), (int) Math.Round (Bottom));
		public override string ToString () => $"RectF({Left}, {Top}, {Right}, {Bottom})";
	}

	[Register ("android/graphics/Point", DoNotGenerateAcw = true)]
	public class Point : Java.Lang.Object
	{
		public Point () { }
		public Point (int x, int y) { X = x; Y = y; }
		public Point (Point src) { X = src.X; Y = src.Y; }
		protected Point (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int X { get; set; }
		public int Y { get; set; }
		public void Set (int x, int y) { X = x; Y = y; }
		public void Offset (int dx, int dy) { X += dx; Y += dy; }
		public override bool Equals (object obj) => obj is Point p && p.X == X && p.Y == Y;
		public override int GetHashCode () => X * 31 + Y;
		public override string ToString () => $"Point({X}, {Y})";
	}

	[Register ("android/graphics/PointF", DoNotGenerateAcw = true)]
	public class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
		protected PointF (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public float X { get; set; }
		public float Y { get; set; }
		public void Set (float x, float y) { X = x; Y = y; }
		public float Length () => (float) Math.Sqrt (X * X + Y * Y);
	}

	/// <summary>A 3x3 affine matrix with Android's pre/post/set operations.</summary>
	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public class Matrix : Java.Lang.Object
	{
		public const int MscaleX = 0, MskewX = 1, MtransX = 2, MskewY = 3, MscaleY = 4, MtransY = 5, Mpersp0 = 6, Mpersp1 = 7, Mpersp2 = 8;
		float [] v = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Matrix () { }
		public Matrix (Matrix src) { if (src != null) v = (float []) src.v.Clone (); }
		protected Matrix (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsIdentity => v [0] == 1 && v [1] == 0 && v [2] == 0 && v [3] == 0 && v [4] == 1 && v [5] == 0 && v [6] == 0 && v [7] == 0 && v [8] == 1;
		public void Reset () => v = new float [] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
		public void Set (Matrix src) => v = src == null ? new float [] { 1, 0, 0, 0, 1, 0, 0, 0, 1 } : (float []) src.v.Clone ();
		public void GetValues (float [] values) => Array.Copy (v, values, 9);
		public void SetValues (float [] values) => Array.Copy (values, v, 9);

		static float [] Multiply (float [] a, float [] b)
		{
			var r = new float [9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r [i * 3 + j] = a [i * 3] * b [j] + a [i * 3 + 1] * b [3 + j] + a [i * 3 + 2] * b [6 + j];
			return r;
		}

		static float [] Translate (float dx, float dy) => new float [] { 1, 0, dx, 0, 1, dy, 0, 0, 1 };
		static float [] ScaleM (float sx, float sy) => new float [] { sx, 0, 0, 0, sy, 0, 0, 0, 1 };
		static float [] ScaleM (float sx, float sy, float px, float py) => new float [] { sx, 0, px - sx * px, 0, sy, py - sy * py, 0, 0, 1 };
		static float [] RotateM (float degrees, float px, float py)
		{
			double rad = degrees * Math.PI / 180;
			float c = (float) Math.Cos (rad), s = (float) Math.Sin (rad);
			return new float [] { c, -s, px - c * px + s * py, s, c, py - s * px - c * py, 0, 0, 1 };
		}

		public void SetTranslate (float dx, float dy) => v = Translate (dx, dy);
		public void SetScale (float sx, float sy) => v = ScaleM (sx, sy);
		public void SetScale (float sx, float sy, float px, float py) => v = ScaleM (sx, sy, px, py);
		public void SetRotate (float degrees) => v = RotateM (degrees, 0, 0);
		public void SetRotate (float degrees, float px, float py) => v = RotateM (degrees, px, py);
		public bool PreTranslate (float dx, float dy) { v = Multiply (v, Translate (dx, dy)); return true; }
		public bool PreScale (float sx, float sy) { v = Multiply (v, ScaleM (sx, sy)); return true; }
		public bool PreScale (float sx, float sy, float px, float py) { v = Multiply (v, ScaleM (sx, sy, px, py)); return true; }
		public bool PreRotate (float degrees) { v = Multiply (v, RotateM (degrees, 0, 0)); return true; }
		public bool PreRotate (float degrees, float px, float py) { v = Multiply (v, RotateM (degrees, px, py)); return true; }
		public bool PreConcat (Matrix other) { v = Multiply (v, other.v); return true; }
		public bool PostTranslate (float dx, float dy) { v = Multiply (Translate (dx, dy), v); return true; }
		public bool PostScale (float sx, float sy) { v = Multiply (ScaleM (sx, sy), v); return true; }
		public bool PostScale (float sx, float sy, float px, float py) { v = Multiply (ScaleM (sx, sy, px, py), v); return true; }
		public bool PostRotate (float degrees) { v = Multiply (RotateM (degrees, 0, 0), v); return true; }
		public bool PostRotate (float degrees, float px, float py) { v = Multiply (RotateM (degrees, px, py), v); return true; }
		public bool PostConcat (Matrix other) { v = Multiply (other.v, v); return true; }

		/// <summary>
		/// Only the affine part is inverted, and the perspective row is written as 0, 0, 1, unlike
		/// Android's full 3x3 inverse. For example, scale 2 with translate 10 gives scale 0.5 and
		/// translate (0 - 2 * 10) / 4 = -5.
		/// </summary>
		public bool Invert (Matrix inverse)
		{
			float det = v [0] * v [4] - v [1] * v [3];
			if (det == 0)
				return false;
			inverse?.SetValues (new float [] {
				v [4] / det, -v [1] / det, (v [1] * v [5] - v [4] * v [2]) / det,
				-v [3] / det, v [0] / det, (v [3] * v [2] - v [0] * v [5]) / det,
				0, 0, 1 });
			return true;
		}

		/// <summary>
		/// Perspective entries set through SetValues are ignored, so no division by w takes place
		/// as it does in Android.
		/// </summary>
		public void MapPoints (float [] pts)
		{
			for (int i = 0; i + 1 < pts.Length; i += 2) {
				float x = pts [i], y = pts [i + 1];
				pts [i] = v [0] * x + v [1] * y + v [2];
				pts [i + 1] = v [3] * x + v [4] * y + v [5];
			}
		}

		/// <summary>
		/// The result counts as axis-aligned only when both skew entries are zero, so a 90-degree
		/// rotation returns false here though Android returns true.
		/// </summary>
		public bool MapRect (RectF rect)
		{
			var pts = new [] { rect.Left, rect.Top, rect.Right, rect.Top, rect.Left, rect.Bottom, rect.Right, rect.Bottom };
			MapPoints (pts);
			rect.Set (Math.Min (Math.Min (pts [0], pts [2]), Math.Min (pts [4], pts [6])), Math.Min (Math.Min (pts [1], pts [3]), Math.Min (pts [5], pts [7])),
				Math.Max (Math.Max (pts [0], pts [2]), Math.Max (pts [4], pts [6])), Math.Max (Math.Max (pts [1], pts [3]), Math.Max (pts [5], pts [7])));
			return v [1] == 0 && v [3] == 0;
		}

		public override string ToString () => "Matrix{[" + string.Join (", ", v) + "]}";
	}

	/// <summary>Keeps its figure as a list of operations (nothing is drawn from it).</summary>
	[Register ("android/graphics/Path", DoNotGenerateAcw = true)]
	public class Path : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<string> ops = new System.Collections.Generic.List<string> ();
		public Path () { }
		public Path (Path src) { ops.AddRange (src.ops); }
		protected Path (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsEmpty => ops.Count == 0;
		public void Reset () => ops.Clear ();
		public void Rewind () => ops.Clear ();
		public void Close () => ops.Add ("Z");
		public void MoveTo (float x, float y) => ops.Add ($"M{x},{y}");
		public void RMoveTo (float dx, float dy) => ops.Add ($"m{dx},{dy}");
		public void LineTo (float x, float y) => ops.Add ($"L{x},{y}");
		public void RLineTo (float dx, float dy) => ops.Add ($"l{dx},{dy}");
		public void QuadTo (float x1, float y1, float x2, float y2) => ops.Add ($"Q{x1},{y1},{x2},{y2}");
		public void CubicTo (float x1, float y1, float x2, float y2, float x3, float y3) => ops.Add ($"C{x1},{y1},{x2},{y2},{x3},{y3}");
		public void ArcTo (RectF oval, float startAngle, float sweepAngle) => ops.Add ($"A{oval},{startAngle},{sweepAngle}");
		public void AddRect (RectF rect, Direction dir) => ops.Add ($"R{rect}");
		public void AddRect (float left, float top, float right, float bottom, Direction dir) => ops.Add ($"R{left},{top},{right},{bottom}");
		public void AddRoundRect (RectF rect, float rx, float ry, Direction dir) => ops.Add ($"RR{rect},{rx},{ry}");
		public void AddRoundRect (RectF rect, float [] radii, Direction dir) => ops.Add ($"RR{rect}");
		public void AddCircle (float x, float y, float radius, Direction dir) => ops.Add ($"O{x},{y},{radius}");
		public void AddOval (RectF oval, Direction dir) => ops.Add ($"E{oval}");
		public void AddPath (Path src) => ops.AddRange (src.ops);
		/// <summary>
		/// Offset and Transform append a record instead of moving points, so they make an empty
		/// path non-empty, which Android's do not.
		/// </summary>
		public void Offset (float dx, float dy) => ops.Add ($"T{dx},{dy}");
		public void Transform (Matrix matrix) => ops.Add ($"X{matrix}");
		public override string ToString () => string.Join (" ", ops);

		[Register ("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
		public sealed class Direction : JavaEnum
		{
			Direction (string name) : base (name) { }
			public static readonly Direction Cw = new Direction ("CW");
			public static readonly Direction Ccw = new Direction ("CCW");
		}
	}

	[Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
	public class PorterDuff : Java.Lang.Object
	{
		public PorterDuff () { }
		protected PorterDuff (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
		public sealed class Mode : JavaEnum
		{
			Mode (string name) : base (name) { }
			public static readonly Mode Clear = new Mode ("CLEAR");
			public static readonly Mode Src = new Mode ("SRC");
			public static readonly Mode Dst = new Mode ("DST");
			public static readonly Mode SrcOver = new Mode ("SRC_OVER");
			public static readonly Mode DstOver = new Mode ("DST_OVER");
			public static readonly Mode SrcIn = new Mode ("SRC_IN");
			public static readonly Mode DstIn = new Mode ("DST_IN");
			public static readonly Mode SrcOut = new Mode ("SRC_OUT");
			public static readonly Mode DstOut = new Mode ("DST_OUT");
			public static readonly Mode SrcAtop = new Mode ("SRC_ATOP");
			public static readonly Mode DstAtop = new Mode ("DST_ATOP");
			public static readonly Mode Xor = new Mode ("XOR");
			public static readonly Mode Darken = new Mode ("DARKEN");
			public static readonly Mode Lighten = new Mode ("LIGHTEN");
			public static readonly Mode Multiply = new Mode ("MULTIPLY");
			public static readonly Mode Screen = new Mode ("SCREEN");
			public static readonly Mode Add = new Mode ("ADD");
			public static readonly Mode Overlay = new Mode ("OVERLAY");
		}
	}

	[Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
		protected PorterDuffColorFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Color Color { get; }
		public PorterDuff.Mode Mode { get; }
	}

	[Register ("android/graphics/PathEffect", DoNotGenerateAcw = true)]
	public class PathEffect : Java.Lang.Object
	{
		public PathEffect () { }
		protected PathEffect (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/graphics/DashPathEffect", DoNotGenerateAcw = true)]
	public class DashPathEffect : PathEffect
	{
		public DashPathEffect (float [] intervals, float phase)
		{
			if (intervals == null || intervals.Length < 2)
				throw new Java.Lang.IllegalArgumentException ("intervals array must have at least 2 elements");
			Intervals = (float []) intervals.Clone ();
			Phase = phase;
		}
		protected DashPathEffect (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// Intervals and Phase are stub-only getters; Android's DashPathEffect exposes neither.
		/// </summary>
		public float [] Intervals { get; }
		public float Phase { get; }
	}

}
