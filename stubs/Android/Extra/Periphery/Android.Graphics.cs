// Stand-in for the Android platform (Mono.Android): Android.Graphics beyond colours, typefaces and drawables: bitmaps
// and their decoding, paths, shapes and shaders, and what the app uses of canvases, matrices and paints besides their
// basics. Nothing is drawn on this device: a bitmap keeps its size and pixel format, and an image's size is read from
// its header.

using System;
using System.Linq;
using Android.Runtime;

namespace Android.Graphics
{
	public sealed partial class Bitmap
	{
		internal Config configuration;

		[Register ("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
		public sealed partial class Config : Java.Lang.Enum
		{
			Config (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
			}

			public string Name { get; }

			public override string ToString () => Name;

			public static Config Alpha8 { get; } = new Config ("ALPHA_8");
			public static Config Rgb565 { get; } = new Config ("RGB_565");
			public static Config Argb8888 { get; } = new Config ("ARGB_8888");
		}

		public Config GetConfig () => configuration ?? Config.Argb8888;

		public static Bitmap CreateBitmap (int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			return new Bitmap (width, height) { configuration = config };
		}

		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height)
			=> CreateBitmap (source, x, y, width, height, null, false);

		/// <summary>A part of the source, transformed by the matrix: the result is as large as the part's transformed bounds.</summary>
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			if (source == null)
				throw new ArgumentNullException (nameof (source));
			if (x < 0 || y < 0)
				throw new Java.Lang.IllegalArgumentException ("x and y must be >= 0");
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			if (x + width > source.Width)
				throw new Java.Lang.IllegalArgumentException ("x + width must be <= bitmap.width()");
			if (y + height > source.Height)
				throw new Java.Lang.IllegalArgumentException ("y + height must be <= bitmap.height()");
			// Always a new bitmap here, whereas Android returns the source itself when it is
			// immutable, the whole of it is asked for and the matrix is null or the identity.
			if (m == null || m.IsIdentity)
				return new Bitmap (width, height) { configuration = source.configuration };
			// The result is as large as the bounds of the part's corners once mapped.
			var v = new float [9];
			m.GetValues (v);
			float [] xs = new float [4], ys = new float [4];
			float [] cx = { 0, width, width, 0 }, cy = { 0, 0, height, height };
			for (int i = 0; i < 4; i++) {
				xs [i] = v [0] * cx [i] + v [1] * cy [i] + v [2];
				ys [i] = v [3] * cx [i] + v [4] * cy [i] + v [5];
			}
			int w = (int) Math.Round (xs.Max () - xs.Min ());
			int h = (int) Math.Round (ys.Max () - ys.Min ());
			return new Bitmap (Math.Max (1, w), Math.Max (1, h)) { configuration = source.configuration };
		}

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (src == null)
				throw new ArgumentNullException (nameof (src));
			if (dstWidth <= 0 || dstHeight <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			return new Bitmap (dstWidth, dstHeight) { configuration = src.configuration };
		}
	}

	/// <summary>Makes bitmaps from encoded images (PNG, JPEG, GIF, WebP, BMP), reading their size from the header.</summary>
	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public partial class BitmapFactory : Java.Lang.Object
	{
		public BitmapFactory ()
		{
		}

		[Register ("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
		public partial class Options : Java.Lang.Object
		{
			public Options ()
			{
			}

			public bool InJustDecodeBounds { get; set; }

			public int InSampleSize { get; set; }

			public bool InPurgeable { get; set; }

			public bool InInputShareable { get; set; }

			public Bitmap.Config InPreferredConfig { get; set; }

			public int OutWidth { get; set; }

			public int OutHeight { get; set; }

			public string OutMimeType { get; set; }
		}

		public static Bitmap DecodeByteArray (byte [] data, int offset, int length) => DecodeByteArray (data, offset, length, null);

		/// <summary>
		/// Null when the bytes are not an image. With InJustDecodeBounds only the options' Out fields are filled; a sample
		/// size above 1 divides both sides, as on a device.
		/// </summary>
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length, Options opts)
		{
			if (data == null)
				throw new ArgumentNullException (nameof (data));
			// Out-of-range bounds throw ArgumentOutOfRangeException here; Android throws
			// ArrayIndexOutOfBoundsException.
			if (offset < 0 || length < 0 || offset + length > data.Length)
				throw new ArgumentOutOfRangeException (nameof (offset));
			if (opts != null) {
				opts.OutWidth = -1;
				opts.OutHeight = -1;
				opts.OutMimeType = null;
			}
			if (!ReadSize (new ReadOnlySpan<byte> (data, offset, length), out int width, out int height, out string mime))
				return null;
			if (opts != null) {
				// Divides by the exact sample size, whereas Android's decoder rounds it down to a
				// power of two.
				int sample = opts.InSampleSize > 1 ? opts.InSampleSize : 1;
				opts.OutWidth = Math.Max (1, width / sample);
				opts.OutHeight = Math.Max (1, height / sample);
				opts.OutMimeType = mime;
				if (opts.InJustDecodeBounds)
					return null;
				return new Bitmap (opts.OutWidth, opts.OutHeight) { configuration = opts.InPreferredConfig };
			}
			return new Bitmap (width, height);
		}

		static bool ReadSize (ReadOnlySpan<byte> d, out int width, out int height, out string mime)
		{
			width = height = 0;
			mime = null;
			// PNG: the IHDR chunk follows the 8-byte signature.
			if (d.Length >= 24 && d [0] == 0x89 && d [1] == 'P' && d [2] == 'N' && d [3] == 'G') {
				width = BigEndian32 (d, 16);
				height = BigEndian32 (d, 20);
				mime = "image/png";
			} else if (d.Length >= 10 && d [0] == 'G' && d [1] == 'I' && d [2] == 'F') {
				width = d [6] | (d [7] << 8);
				height = d [8] | (d [9] << 8);
				mime = "image/gif";
			} else if (d.Length >= 26 && d [0] == 'B' && d [1] == 'M') {
				width = d [18] | (d [19] << 8) | (d [20] << 16) | (d [21] << 24);
				height = Math.Abs (d [22] | (d [23] << 8) | (d [24] << 16) | (d [25] << 24));
				mime = "image/bmp";
			} else if (d.Length >= 30 && d [0] == 'R' && d [1] == 'I' && d [2] == 'F' && d [3] == 'F' && d [8] == 'W' && d [9] == 'E' && d [10] == 'B' && d [11] == 'P') {
				mime = "image/webp";
				if (d [12] == 'V' && d [13] == 'P' && d [14] == '8' && d [15] == ' ') {
					width = (d [26] | (d [27] << 8)) & 0x3fff;
					height = (d [28] | (d [29] << 8)) & 0x3fff;
				} else if (d [12] == 'V' && d [13] == 'P' && d [14] == '8' && d [15] == 'L') {
					int bits = d [21] | (d [22] << 8) | (d [23] << 16) | (d [24] << 24);
					width = (bits & 0x3fff) + 1;
					height = ((bits >> 14) & 0x3fff) + 1;
				} else if (d [12] == 'V' && d [13] == 'P' && d [14] == '8' && d [15] == 'X') {
					width = (d [24] | (d [25] << 8) | (d [26] << 16)) + 1;
					height = (d [27] | (d [28] << 8) | (d [29] << 16)) + 1;
				}
			} else if (d.Length >= 4 && d [0] == 0xff && d [1] == 0xd8) {
				// JPEG: walk the segments to the first start-of-frame marker.
				int i = 2;
				while (i + 9 < d.Length) {
					if (d [i] != 0xff) {
						i++;
						continue;
					}
					byte marker = d [i + 1];
					if (marker == 0xff) {
						i++;
						continue;
					}
					if (marker == 0xd8 || marker == 0x01 || (marker >= 0xd0 && marker <= 0xd7)) {
						i += 2;
						continue;
					}
					int segment = (d [i + 2] << 8) | d [i + 3];
					if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc) {
						height = (d [i + 5] << 8) | d [i + 6];
						width = (d [i + 7] << 8) | d [i + 8];
						mime = "image/jpeg";
						break;
					}
					i += 2 + segment;
				}
			}
			return mime != null && width > 0 && height > 0;
		}

		static int BigEndian32 (ReadOnlySpan<byte> d, int at) => (d [at] << 24) | (d [at + 1] << 16) | (d [at + 2] << 8) | d [at + 3];
	}

	public partial class Canvas
	{
		readonly Bitmap bitmap;

		/// <summary>A canvas that draws into the bitmap; it is as large as the bitmap.</summary>
		public Canvas (Bitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException (nameof (bitmap));
			// No mutability check here; Android throws IllegalStateException for an immutable
			// bitmap.
			this.bitmap = bitmap;
		}

		public int Width => bitmap?.Width ?? 0;

		public int Height => bitmap?.Height ?? 0;

		/// <summary>
		/// Draws nothing in this stub; on Android the canvas paints into its bitmap.
		/// </summary>
		public void DrawPath (Path path, Paint paint)
		{
		}

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint)
		{
		}

		public void DrawText (string text, float x, float y, Paint paint)
		{
		}
	}

	public partial class Matrix
	{
		/// <summary>this = this x R(degrees): the rotation applies before the matrix.</summary>
		public bool PreRotate (float degrees)
		{
			double radians = degrees * Math.PI / 180;
			float sin = (float) Math.Sin (radians);
			float cos = (float) Math.Cos (radians);
			// Exact values for quarter turns, as a device gives.
			if (degrees % 90 == 0) {
				sin = (float) Math.Round (sin);
				cos = (float) Math.Round (cos);
			}
			var m = new float [9];
			GetValues (m);
			SetValues (new [] {
				m [0] * cos + m [1] * sin, m [0] * -sin + m [1] * cos, m [2],
				m [3] * cos + m [4] * sin, m [3] * -sin + m [4] * cos, m [5],
				m [6] * cos + m [7] * sin, m [6] * -sin + m [7] * cos, m [8],
			});
			return true;
		}
	}

	public partial class Paint
	{
		[Register ("android/graphics/Paint$Align", DoNotGenerateAcw = true)]
		public sealed partial class Align : Java.Lang.Enum
		{
			Align (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
			}

			public string Name { get; }

			public override string ToString () => Name;

			public static Align Left { get; } = new Align ("LEFT");
			public static Align Center { get; } = new Align ("CENTER");
			public static Align Right { get; } = new Align ("RIGHT");
		}

		Align textAlign;

		public Align TextAlign {
			get => textAlign ?? Align.Left;
			set => textAlign = value;
		}

		public Shader Shader { get; private set; }

		public Shader SetShader (Shader shader)
		{
			Shader = shader;
			return shader;
		}
	}

	/// <summary>An outline made of shapes; it keeps the shapes added to it.</summary>
	[Register ("android/graphics/Path", DoNotGenerateAcw = true)]
	public partial class Path : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<RectF> rects = new System.Collections.Generic.List<RectF> ();

		public Path ()
		{
		}

		[Register ("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
		public sealed partial class Direction : Java.Lang.Enum
		{
			Direction (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
			}

			public string Name { get; }

			public override string ToString () => Name;

			public static Direction Cw { get; } = new Direction ("CW");
			public static Direction Ccw { get; } = new Direction ("CCW");
		}

		public void Reset () => rects.Clear ();

		public void AddRoundRect (RectF rect, float [] radii, Direction dir)
		{
			if (rect == null)
				throw new ArgumentNullException (nameof (rect));
			// Too few radii throw IllegalArgumentException here; Android throws
			// ArrayIndexOutOfBoundsException with this message.
			if (radii == null || radii.Length < 8)
				throw new Java.Lang.IllegalArgumentException ("radii[] needs 8 values");
			rects.Add (new RectF (rect));
		}
	}

	[Register ("android/graphics/Point", DoNotGenerateAcw = true)]
	public partial class Point : Java.Lang.Object
	{
		public Point ()
		{
		}

		public Point (int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }

		public int Y { get; set; }

		public override bool Equals (object obj) => obj is Point p && p.X == X && p.Y == Y;

		public override int GetHashCode () => X * 31 + Y;

		public override string ToString () => "Point(" + X + ", " + Y + ")";
	}

	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public partial class RectF : Java.Lang.Object
	{
		public RectF ()
		{
		}

		public RectF (float left, float top, float right, float bottom) => Set (left, top, right, bottom);

		public RectF (RectF r)
		{
			if (r != null)
				Set (r);
		}

		public float Left { get; set; }

		public float Top { get; set; }

		public float Right { get; set; }

		public float Bottom { get; set; }

		public float Width () => Right - Left;

		public float Height () => Bottom - Top;

		public void Set (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public void Set (RectF src) => Set (src.Left, src.Top, src.Right, src.Bottom);

		public override string ToString () => "RectF(" + Left + ", " + Top + ", " + Right + ", " + Bottom + ")";
	}

	/// <summary>What fills a shape when it is drawn.</summary>
	[Register ("android/graphics/Shader", DoNotGenerateAcw = true)]
	public partial class Shader : Java.Lang.Object
	{
		public Shader ()
		{
		}

		[Register ("android/graphics/Shader$TileMode", DoNotGenerateAcw = true)]
		public sealed partial class TileMode : Java.Lang.Enum
		{
			TileMode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
			}

			public string Name { get; }

			public override string ToString () => Name;

			public static TileMode Clamp { get; } = new TileMode ("CLAMP");
			public static TileMode Repeat { get; } = new TileMode ("REPEAT");
			public static TileMode Mirror { get; } = new TileMode ("MIRROR");
		}
	}

	/// <summary>Fills shapes with a bitmap.</summary>
	[Register ("android/graphics/BitmapShader", DoNotGenerateAcw = true)]
	public partial class BitmapShader : Shader
	{
		public BitmapShader (Bitmap bitmap, TileMode tileX, TileMode tileY)
		{
			Bitmap = bitmap ?? throw new ArgumentNullException (nameof (bitmap));
			TileX = tileX;
			TileY = tileY;
		}

		public Bitmap Bitmap { get; }

		public TileMode TileX { get; }

		public TileMode TileY { get; }
	}
}
