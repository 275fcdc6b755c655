// Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory: a bitmap keeps its real width
// and height (read from the PNG/JPEG/GIF/BMP/WebP header when decoded) and, when decoded, its encoded
// bytes; pixels are blank (transparent unless erased or set). Compress writes the decoded bytes back when
// the bitmap is unchanged in that format, else a PNG of its pixels.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	/// <summary>
	/// Decoding reads only the image header, so a bitmap has its real size but blank pixels. It
	/// keeps the encoded bytes until Changing drops them on the first pixel write. Compress returns
	/// those bytes for an untouched bitmap in their own format, and otherwise builds a PNG from the
	/// pixel array.
	/// </summary>
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		int [] pixels;
		byte [] encoded;
		CompressFormat encodedFormat;

		Bitmap (int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			Width = width;
			Height = height;
			BitmapConfig = config ?? Config.Argb8888;
			IsMutable = true;
		}
		Bitmap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Width { get; }
		public int Height { get; }
		public Config BitmapConfig { get; private set; }
		public Config GetConfig () => BitmapConfig;
		public bool IsMutable { get; private set; }
		public bool IsRecycled { get; private set; }
		public bool HasAlpha => BitmapConfig != Config.Rgb565;
		/// <summary>
		/// This stub fixes the density at 320, where Android starts a bitmap at the device's
		/// display density.
		/// </summary>
		public int Density { get; set; } = 320;
		int BytesPerPixel => BitmapConfig == Config.Alpha8 ? 1 : BitmapConfig == Config.Rgb565 || BitmapConfig == Config.Argb4444 ? 2 : 4;
		public int RowBytes => Width * BytesPerPixel;
		public int ByteCount => RowBytes * Height;
		public int AllocationByteCount => ByteCount;
		public int GenerationId { get; private set; }

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height, config);
		public static Bitmap CreateBitmap (Bitmap src) => CreateBitmap (src, 0, 0, src.Width, src.Height);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height) => CreateBitmap (source, x, y, width, height, null, false);
		/// <summary>
		/// Android returns the source itself for an immutable source taken whole with no matrix or
		/// an identity one; this stub always makes a new bitmap. When the matrix changes the size,
		/// the new pixels stay blank instead of being transformed.
		/// </summary>
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			if (x < 0 || y < 0 || x + width > source.Width || y + height > source.Height)
				throw new Java.Lang.IllegalArgumentException ("x + width must be <= bitmap.width() and y + height must be <= bitmap.height()");
			int w = width, h = height;
			if (m != null && !m.IsIdentity) {
				var r = new RectF (0, 0, width, height);
				m.MapRect (r);
				w = Math.Max (1, (int) Math.Round (r.Width ()));
				h = Math.Max (1, (int) Math.Round (r.Height ()));
			}
			var b = new Bitmap (w, h, source.BitmapConfig);
			if (w == width && h == height && source.pixels != null) {
				b.pixels = new int [w * h];
				for (var row = 0; row < h; row++)
					Array.Copy (source.pixels, (y + row) * source.Width + x, b.pixels, row * w, w);
			}
			if (x == 0 && y == 0 && w == source.Width && h == source.Height && source.encoded != null) {
				b.encoded = source.encoded;
				b.encodedFormat = source.encodedFormat;
			}
			b.IsMutable = false;
			return b;
		}
		public static Bitmap CreateBitmap (int [] colors, int width, int height, Config config)
		{
			var b = new Bitmap (width, height, config);
			b.pixels = new int [width * height];
			Array.Copy (colors, b.pixels, Math.Min (colors.Length, b.pixels.Length));
			b.IsMutable = false;
			return b;
		}
		/// <summary>
		/// The result is blank at the new size, where Android fills it with the scaled source
		/// pixels.
		/// </summary>
		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (dstWidth == src.Width && dstHeight == src.Height)
				return src;
			var b = new Bitmap (dstWidth, dstHeight, src.BitmapConfig) { IsMutable = false };
			return b;
		}

		/// <summary>
		/// Decoded bitmaps are always immutable here, because the InMutable option that Android
		/// honours is not read.
		/// </summary>
		internal static Bitmap Decoded (int width, int height, byte [] bytes, CompressFormat format, Config config)
			=> new Bitmap (width, height, config) { encoded = bytes, encodedFormat = format, IsMutable = false };

		public Bitmap Copy (Config config, bool isMutable)
		{
			var b = new Bitmap (Width, Height, config) { pixels = (int []) pixels?.Clone (), IsMutable = isMutable };
			if (config == BitmapConfig) {
				b.encoded = encoded;
				b.encodedFormat = encodedFormat;
			}
			return b;
		}

		void Changing ()
		{
			if (IsRecycled)
				throw new Java.Lang.IllegalStateException ("Can't call on a recycled bitmap");
			if (!IsMutable)
				throw new Java.Lang.IllegalStateException ("Immutable bitmap passed to Canvas constructor");
			encoded = null;
			GenerationId++;
		}

		/// <summary>
		/// After Recycle the pixels are null, so this returns 0 where Android throws
		/// IllegalStateException. A decoded bitmap also reads 0 everywhere instead of its image
		/// colors.
		/// </summary>
		public int GetPixel (int x, int y)
		{
			if (x < 0 || y < 0 || x >= Width || y >= Height)
				throw new Java.Lang.IllegalArgumentException ("x and y must be within the bitmap");
			return pixels == null ? 0 : pixels [y * Width + x];
		}
		/// <summary>
		/// x and y are not checked here, so an x past the width writes into the next row. Only an
		/// index past the array throws, and then it is a .NET exception rather than Android's
		/// IllegalArgumentException.
		/// </summary>
		public void SetPixel (int x, int y, int color)
		{
			Changing ();
			if (pixels == null)
				pixels = new int [Width * Height];
			pixels [y * Width + x] = color;
		}
		public void SetPixel (int x, int y, Color color) => SetPixel (x, y, color.ToArgb ());
		public void GetPixels (int [] dest, int offset, int stride, int x, int y, int width, int height)
		{
			for (var row = 0; row < height; row++)
				for (var col = 0; col < width; col++)
					dest [offset + row * stride + col] = GetPixel (x + col, y + row);
		}
		public void SetPixels (int [] pixels, int offset, int stride, int x, int y, int width, int height)
		{
			Changing ();
			if (this.pixels == null)
				this.pixels = new int [Width * Height];
			for (var row = 0; row < height; row++)
				Array.Copy (pixels, offset + row * stride, this.pixels, (y + row) * Width + x, width);
		}
		public void EraseColor (int c)
		{
			Changing ();
			pixels = new int [Width * Height];
			if (c != 0)
				for (var i = 0; i < pixels.Length; i++)
					pixels [i] = c;
		}
		public void EraseColor (Color c) => EraseColor (c.ToArgb ());

		public void Recycle ()
		{
			IsRecycled = true;
			pixels = null;
		}

		/// <summary>Writes the bitmap: the decoded bytes when unchanged and asked in their own format,
		/// else a PNG of its pixels.</summary>
		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			if (IsRecycled)
				throw new Java.Lang.IllegalStateException ("Can't compress a recycled bitmap");
			if (quality < 0 || quality > 100)
				throw new Java.Lang.IllegalArgumentException ("quality must be 0..100");
			// Quality is range-checked but otherwise ignored, and any format other than the kept
			// one gives PNG bytes, where Android encodes in the requested format at that quality.
			var bytes = encoded != null && encodedFormat == format ? encoded : EncodePng ();
			stream.Write (bytes, 0, bytes.Length);
			stream.Flush ();
			return true;
		}

		public Task<bool> CompressAsync (CompressFormat format, int quality, Stream stream)
			=> BitmapFactory.Background (() => Compress (format, quality, stream));

		byte [] EncodePng ()
		{
			var raw = new MemoryStream ();
			for (var y = 0; y < Height; y++) {
				raw.WriteByte (0);
				for (var x = 0; x < Width; x++) {
					var c = pixels == null ? 0 : pixels [y * Width + x];
					raw.WriteByte ((byte) (c >> 16));
					raw.WriteByte ((byte) (c >> 8));
					raw.WriteByte ((byte) c);
					raw.WriteByte ((byte) (c >> 24));
				}
			}
			var png = new MemoryStream ();
			png.Write (new byte [] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new byte [13];
			WriteInt (header, 0, Width);
			WriteInt (header, 4, Height);
			header [8] = 8;
			header [9] = 6;
			Chunk (png, "IHDR", header);
			var compressed = new MemoryStream ();
			using (var z = new ZLibStream (compressed, CompressionLevel.Fastest, true))
				raw.WriteTo (z);
			Chunk (png, "IDAT", compressed.ToArray ());
			Chunk (png, "IEND", new byte [0]);
			return png.ToArray ();
		}

		static void WriteInt (byte [] buffer, int offset, int value)
		{
			buffer [offset] = (byte) (value >> 24);
			buffer [offset + 1] = (byte) (value >> 16);
			buffer [offset + 2] = (byte) (value >> 8);
			buffer [offset + 3] = (byte) value;
		}

		static void Chunk (Stream png, string type, byte [] data)
		{
			var length = new byte [4];
			WriteInt (length, 0, data.Length);
			png.Write (length, 0, 4);
			var typeBytes = System.Text.Encoding.ASCII.GetBytes (type);
			png.Write (typeBytes, 0, 4);
			png.Write (data, 0, data.Length);
			var crc = Crc (Crc (0xFFFFFFFF, typeBytes), data) ^ 0xFFFFFFFF;
			var crcBytes = new byte [4];
			WriteInt (crcBytes, 0, unchecked ((int) crc));
			png.Write (crcBytes, 0, 4);
		}

		static uint Crc (uint crc, byte [] data)
		{
			foreach (var b in data) {
				crc ^= b;
				for (var k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}

		public override string ToString () => $"Bitmap {Width}x{Height}";

		[Register ("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
		public sealed class Config : JavaEnum
		{
			Config (string name) : base (name) { }
			public static readonly Config Alpha8 = new Config ("ALPHA_8");
			public static readonly Config Rgb565 = new Config ("RGB_565");
			public static readonly Config Argb4444 = new Config ("ARGB_4444");
			public static readonly Config Argb8888 = new Config ("ARGB_8888");
		}

		[Register ("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
		public sealed class CompressFormat : JavaEnum
		{
			CompressFormat (string name) : base (name) { }
			public static readonly CompressFormat Jpeg = new CompressFormat ("JPEG");
			public static readonly CompressFormat Png = new CompressFormat ("PNG");
			public static readonly CompressFormat Webp = new CompressFormat ("WEBP");
		}
	}

	/// <summary>Decodes images by their header: the size (divided by InSampleSize) is real, the pixels blank.</summary>
	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		public BitmapFactory () { }
		protected BitmapFactory (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static Bitmap DecodeByteArray (byte [] data, int offset, int length) => DecodeByteArray (data, offset, length, null);
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length, Options opts)
		{
			var bytes = new byte [length];
			Array.Copy (data, offset, bytes, 0, length);
			return Decode (bytes, opts);
		}

		public static Bitmap DecodeFile (string pathName) => DecodeFile (pathName, null);
		public static Bitmap DecodeFile (string pathName, Options opts)
		{
			if (pathName == null || !File.Exists (pathName))
				return null;
			return Decode (File.ReadAllBytes (pathName), opts);
		}

		public static Bitmap DecodeStream (Stream stream) => DecodeStream (stream, null, null);
		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts)
		{
			if (stream == null)
				return null;
			var ms = new MemoryStream ();
			stream.CopyTo (ms);
			return Decode (ms.ToArray (), opts);
		}

		public static Bitmap DecodeResource (Resources res, int id) => DecodeResource (res, id, null);
		/// <summary>A drawable resource's image file (Resources/drawable*/name.*), else a 1x1 blank.</summary>
		public static Bitmap DecodeResource (Resources res, int id, Options opts)
		{
			var name = Android.Host.AppResources.GetName (id);
			var file = name == null ? null : Android.Host.AppResources.GetFile ("drawable", name) ?? FindInQualifiedFolders (name);
			// The image is decoded at its file size, where Android scales resource bitmaps from
			// the folder's density to the screen's. An XML drawable falls through to the 1x1 blank
			// below, where Android's decoder returns null.
			if (file != null && !file.EndsWith (".xml", StringComparison.OrdinalIgnoreCase))
				return Decode (File.ReadAllBytes (file), opts);
			if (opts != null) {
				opts.OutWidth = opts.OutHeight = 1;
				if (opts.InJustDecodeBounds)
					return null;
			}
			return Bitmap.CreateBitmap (1, 1, opts?.InPreferredConfig ?? Bitmap.Config.Argb8888);
		}

		static string FindInQualifiedFolders (string name)
		{
			var dir = Android.Host.Device.ResourcesDirectory;
			if (dir == null || !Directory.Exists (dir))
				return null;
			foreach (var sub in Directory.GetDirectories (dir)) {
				var folder = System.IO.Path.GetFileName (sub);
				if (!folder.StartsWith ("drawable-", StringComparison.Ordinal) && !folder.StartsWith ("mipmap", StringComparison.Ordinal))
					continue;
				var file = Android.Host.AppResources.GetFile (folder, name);
				if (file != null)
					return file;
			}
			return null;
		}

		public static Task<Bitmap> DecodeFileAsync (string pathName) => Background (() => DecodeFile (pathName));
		public static Task<Bitmap> DecodeFileAsync (string pathName, Options opts) => Background (() => DecodeFile (pathName, opts));
		public static Task<Bitmap> DecodeStreamAsync (Stream stream) => Background (() => DecodeStream (stream));
		public static Task<Bitmap> DecodeStreamAsync (Stream stream, Rect outPadding, Options opts) => Background (() => DecodeStream (stream, outPadding, opts));
		public static Task<Bitmap> DecodeResourceAsync (Resources res, int id) => Background (() => DecodeResource (res, id));
		public static Task<Bitmap> DecodeByteArrayAsync (byte [] data, int offset, int length) => Background (() => DecodeByteArray (data, offset, length));

		// Work the device waits for (WaitForIdle) while it runs off the main thread.
		internal static async Task<T> Background<T> (Func<T> work)
		{
			Android.Host.Device.BeginBackgroundWork ();
			try {
				return await Task.Run (work).ConfigureAwait (false);
			} finally {
				Android.Host.Device.EndBackgroundWork ();
			}
		}

		/// <summary>
		/// Only the header is checked, so bytes with a valid header but a damaged body still give a
		/// bitmap here, where Android's decoder returns null.
		/// </summary>
		static Bitmap Decode (byte [] bytes, Options opts)
		{
			if (!ReadSize (bytes, out var width, out var height, out var format, out var mime)) {
				if (opts != null) {
					opts.OutWidth = opts.OutHeight = -1;
					opts.OutMimeType = null;
				}
				return null;
			}
			var sample = Math.Max (1, opts?.InSampleSize ?? 1);
			var power = 1;
			while (power * 2 <= sample)
				power *= 2;
			int w = Math.Max (1, width / power), h = Math.Max (1, height / power);
			if (opts != null) {
				opts.OutWidth = w;
				opts.OutHeight = h;
				opts.OutMimeType = mime;
				if (opts.InJustDecodeBounds)
					return null;
			}
			return Bitmap.Decoded (w, h, power == 1 ? bytes : null, format, opts?.InPreferredConfig ?? Bitmap.Config.Argb8888);
		}

		static int BE16 (byte [] b, int i) => b [i] << 8 | b [i + 1];
		static int LE16 (byte [] b, int i) => b [i] | b [i + 1] << 8;
		static int BE32 (byte [] b, int i) => b [i] << 24 | b [i + 1] << 16 | b [i + 2] << 8 | b [i + 3];
		static int LE32 (byte [] b, int i) => b [i] | b [i + 1] << 8 | b [i + 2] << 16 | b [i + 3] << 24;

		static bool ReadSize (byte [] b, out int width, out int height, out Bitmap.CompressFormat format, out string mime)
		{
			width = height = 0;
			format = Bitmap.CompressFormat.Png;
			mime = null;
			if (b.Length >= 24 && b [0] == 137 && b [1] == 80 && b [2] == 78 && b [3] == 71) {
				width = BE32 (b, 16);
				height = BE32 (b, 20);
				mime = "image/png";
			} else if (b.Length >= 4 && b [0] == 0xFF && b [1] == 0xD8) {
				format = Bitmap.CompressFormat.Jpeg;
				mime = "image/jpeg";
				var i = 2;
				while (i + 9 < b.Length) {
					if (b [i] != 0xFF) {
						i++;
						continue;
					}
					var marker = b [i + 1];
					if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF) {
						i += marker == 0xFF ? 1 : 2;
						continue;
					}
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
						height = BE16 (b, i + 5);
						width = BE16 (b, i + 7);
						break;
					}
					i += 2 + BE16 (b, i + 2);
				}
			} else if (b.Length >= 10 && b [0] == 'G' && b [1] == 'I' && b [2] == 'F') {
				width = LE16 (b, 6);
				height = LE16 (b, 8);
				mime = "image/gif";
			} else if (b.Length >= 26 && b [0] == 'B' && b [1] == 'M') {
				width = LE32 (b, 18);
				height = Math.Abs (LE32 (b, 22));
				mime = "image/bmp";
			} else if (b.Length >= 30 && b [0] == 'R' && b [1] == 'I' && b [2] == 'F' && b [3] == 'F' && b [8] == 'W' && b [9] == 'E' && b [10] == 'B' && b [11] == 'P') {
				format = Bitmap.CompressFormat.Webp;
				mime = "image/webp";
				if (b [15] == ' ') {
					width = LE16 (b, 26) & 0x3FFF;
					height = LE16 (b, 28) & 0x3FFF;
				} else if (b [15] == 'L') {
					var bits = LE32 (b, 21);
					width = (bits & 0x3FFF) + 1;
					height = ((bits >> 14) & 0x3FFF) + 1;
				} else if (b [15] == 'X') {
					width = (b [24] | b [25] << 8 | b [26] << 16) + 1;
					height = (b [27] | b [28] << 8 | b [29] << 16) + 1;
				}
			}
			return width > 0 && height > 0;
		}

		[Register ("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
		public class Options : Java.Lang.Object
		{
			public Options () { }
			protected Options (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public Bitmap.Config InPreferredConfig { get; set; }
			public bool InPreferQualityOverSpeed { get; set; }
			public bool InMutable { get; set; }
			public bool InScaled { get; set; } = true;
			public bool InDither { get; set; }
			public bool InPurgeable { get; set; }
			public bool InInputShareable { get; set; }
			public int InDensity { get; set; }
			public int InTargetDensity { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
			public string OutMimeType { get; set; }
		}
	}
}
