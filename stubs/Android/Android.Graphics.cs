// Stand-in for the Android platform (Mono.Android): Android.Graphics basics. Nothing is drawn on this device: colours
// are values, typefaces are names, and drawables are plain objects that remember what they were made from.

using System;
using System.Globalization;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	/// <summary>An ARGB colour.</summary>
	public partial struct Color : IEquatable<Color>
	{
		int argb;

		public Color (int argb) => this.argb = argb;

		public Color (byte r, byte g, byte b)
			: this (r, g, b, (byte) 255)
		{
		}

		public Color (int r, int g, int b)
			: this (r, g, b, 255)
		{
		}

		public Color (byte r, byte g, byte b, byte a) => argb = (a << 24) | (r << 16) | (g << 8) | b;

		public Color (int r, int g, int b, int a) => argb = ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);

		public byte A {
			get => (byte) ((argb >> 24) & 0xff);
			set => argb = (argb & 0x00ffffff) | (value << 24);
		}

		public byte R {
			get => (byte) ((argb >> 16) & 0xff);
			set => argb = (int) ((argb & 0xff00ffff) | (uint) (value << 16));
		}

		public byte G {
			get => (byte) ((argb >> 8) & 0xff);
			set => argb = (int) ((argb & 0xffff00ff) | (uint) (value << 8));
		}

		public byte B {
			get => (byte) (argb & 0xff);
			set => argb = (int) ((argb & 0xffffff00) | value);
		}

		public int ToArgb () => argb;

		public static implicit operator int (Color color) => color.argb;

		public static bool operator == (Color left, Color right) => left.argb == right.argb;

		public static bool operator != (Color left, Color right) => left.argb != right.argb;

		public bool Equals (Color other) => argb == other.argb;

		public override bool Equals (object obj) => obj is Color other && other.argb == argb;

		public override int GetHashCode () => argb;

		public override string ToString () => "#" + argb.ToString ("X8", CultureInfo.InvariantCulture);

		public static int Argb (int alpha, int red, int green, int blue) => ((alpha & 0xff) << 24) | ((red & 0xff) << 16) | ((green & 0xff) << 8) | (blue & 0xff);

		public static int Rgb (int red, int green, int blue) => Argb (255, red, green, blue);

		public static int GetAlphaComponent (int color) => (color >> 24) & 0xff;

		public static int GetRedComponent (int color) => (color >> 16) & 0xff;

		public static int GetGreenComponent (int color) => (color >> 8) & 0xff;

		public static int GetBlueComponent (int color) => color & 0xff;

		/// <summary>#RRGGBB, #AARRGGBB, or a colour name such as "red".</summary>
		public static Color ParseColor (string colorString)
		{
			if (colorString == null)
				throw new ArgumentNullException (nameof (colorString));
			if (colorString.StartsWith ("#", StringComparison.Ordinal))
				return new Color (AppResources.ParseColor (colorString));
			// Android also accepts the "grey" spellings and names such as "aqua" and "navy"; this
			// stub throws for them.
			switch (colorString.ToLowerInvariant ()) {
			case "black": return Black;
			case "darkgray": return DarkGray;
			case "gray": return Gray;
			case "lightgray": return LightGray;
			case "white": return White;
			case "red": return Red;
			case "green": return Green;
			case "blue": return Blue;
			case "yellow": return Yellow;
			case "cyan": return Cyan;
			case "magenta": return Magenta;
			case "transparent": return Transparent;
			}
			throw new ArgumentException ("Unknown color");
		}

		public static Color Black => new Color (unchecked ((int) 0xff000000));
		public static Color DarkGray => new Color (unchecked ((int) 0xff444444));
		public static Color Gray => new Color (unchecked ((int) 0xff888888));
		public static Color LightGray => new Color (unchecked ((int) 0xffcccccc));
		public static Color White => new Color (unchecked ((int) 0xffffffff));
		public static Color Red => new Color (unchecked ((int) 0xffff0000));
		public static Color Green => new Color (unchecked ((int) 0xff00ff00));
		public static Color Blue => new Color (unchecked ((int) 0xff0000ff));
		public static Color Yellow => new Color (unchecked ((int) 0xffffff00));
		public static Color Cyan => new Color (unchecked ((int) 0xff00ffff));
		public static Color Magenta => new Color (unchecked ((int) 0xffff00ff));
		public static Color Transparent => new Color (0);
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	/// <summary>A font, known by its family name or asset path and its style.</summary>
	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public partial class Typeface : Java.Lang.Object
	{
		Typeface (string familyName, TypefaceStyle style)
		{
			FamilyName = familyName;
			Style = style;
		}

		protected Typeface (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The family name or asset path the typeface was made from.</summary>
		public string FamilyName { get; }

		public TypefaceStyle Style { get; }

		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);

		public static Typeface DefaultBold { get; } = new Typeface ("sans-serif", TypefaceStyle.Bold);

		public static Typeface SansSerif { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);

		public static Typeface Serif { get; } = new Typeface ("serif", TypefaceStyle.Normal);

		public static Typeface Monospace { get; } = new Typeface ("monospace", TypefaceStyle.Normal);

		public static Typeface Create (string familyName, TypefaceStyle style) => new Typeface (familyName ?? "sans-serif", style);

		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (family?.FamilyName ?? "sans-serif", style);

		/// <summary>
		/// Only a bold flag is kept from the weight here, while Android's Typeface also keeps the
		/// weight itself.
		/// </summary>
		public static Typeface Create (Typeface family, int weight, bool italic) => new Typeface (family?.FamilyName ?? "sans-serif", (weight >= 600 ? TypefaceStyle.Bold : TypefaceStyle.Normal) | (italic ? TypefaceStyle.Italic : TypefaceStyle.Normal));

		public static Typeface DefaultFromStyle (TypefaceStyle style) => new Typeface ("sans-serif", style);

		/// <summary>A typeface from a font file among the app's assets; nothing is rendered, so the file is not read.</summary>
		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface (path, TypefaceStyle.Normal);

		/// <summary>
		/// Neither this nor CreateFromAsset checks the path, so any path gives a typeface here; in
		/// Android a missing font throws.
		/// </summary>
		public static Typeface CreateFromFile (string path) => new Typeface (path, TypefaceStyle.Normal);

		public override string ToString () => FamilyName + (Style == TypefaceStyle.Normal ? "" : " " + Style);
	}

	/// <summary>A surface to draw on; nothing is drawn on this device.</summary>
	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public partial class Canvas : Java.Lang.Object
	{
		public Canvas ()
		{
		}

		protected Canvas (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>An image; this device keeps only its size.</summary>
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed partial class Bitmap : Java.Lang.Object
	{
		internal Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		FilterBitmap = 2,
		Dither = 4,
		UnderlineText = 8,
		StrikeThruText = 16,
		FakeBoldText = 32,
		LinearText = 64,
		SubpixelText = 128,
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public partial class Paint : Java.Lang.Object
	{
		public Paint ()
		{
		}

		public Paint (PaintFlags flags) => Flags = flags;

		public PaintFlags Flags { get; set; }

		/// <summary>
		/// The colour starts transparent here, while Android's Paint starts black.
		/// </summary>
		public Color Color { get; set; }

		public void SetColor (Color color) => Color = color;

		public float TextSize { get; set; } = 12f;

		public Typeface Typeface { get; set; }

		public void SetTypeface (Typeface typeface) => Typeface = typeface;

		public bool UnderlineText {
			get => (Flags & PaintFlags.UnderlineText) != 0;
			set => Flags = value ? Flags | PaintFlags.UnderlineText : Flags & ~PaintFlags.UnderlineText;
		}

		public bool AntiAlias {
			get => (Flags & PaintFlags.AntiAlias) != 0;
			set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias;
		}

		public float StrokeWidth { get; set; }

		/// <summary>
		/// This is kept apart from Color here, while in Android setting the alpha changes the
		/// colour's alpha byte.
		/// </summary>
		public int Alpha { get; set; } = 255;
	}

	/// <summary>A 3x3 transformation matrix.</summary>
	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public partial class Matrix : Java.Lang.Object
	{
		public const int MscaleX = 0;
		public const int MskewX = 1;
		public const int MtransX = 2;
		public const int MskewY = 3;
		public const int MscaleY = 4;
		public const int MtransY = 5;

		readonly float [] values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Matrix ()
		{
		}

		public Matrix (Matrix src) => Set (src);

		public void Set (Matrix src)
		{
			if (src == null)
				Reset ();
			else
				Array.Copy (src.values, values, 9);
		}

		public void Reset ()
		{
			Array.Clear (values, 0, 9);
			values [0] = values [4] = values [8] = 1;
		}

		/// <summary>
		/// The last row is ignored here; Android also requires it to be 0, 0, 1.
		/// </summary>
		public bool IsIdentity => values [0] == 1 && values [1] == 0 && values [2] == 0 && values [3] == 0 && values [4] == 1 && values [5] == 0;

		public void GetValues (float [] values) => Array.Copy (this.values, values, 9);

		public void SetValues (float [] values) => Array.Copy (values, this.values, 9);

		void PostConcat (float [] m)
		{
			var r = new float [9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r [i * 3 + j] = m [i * 3] * values [j] + m [i * 3 + 1] * values [3 + j] + m [i * 3 + 2] * values [6 + j];
			Array.Copy (r, values, 9);
		}

		public void SetTranslate (float dx, float dy)
		{
			Reset ();
			values [2] = dx;
			values [5] = dy;
		}

		public void SetScale (float sx, float sy)
		{
			Reset ();
			values [0] = sx;
			values [4] = sy;
		}

		public bool PostTranslate (float dx, float dy)
		{
			PostConcat (new float [] { 1, 0, dx, 0, 1, dy, 0, 0, 1 });
			return true;
		}

		public bool PostScale (float sx, float sy)
		{
			PostConcat (new float [] { sx, 0, 0, 0, sy, 0, 0, 0, 1 });
			return true;
		}

		public bool PostScale (float sx, float sy, float px, float py)
		{
			PostConcat (new float [] { sx, 0, px - sx * px, 0, sy, py - sy * py, 0, 0, 1 });
			return true;
		}
	}

	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed partial class Rect : Java.Lang.Object
	{
		public Rect ()
		{
		}

		public Rect (int left, int top, int right, int bottom) => Set (left, top, right, bottom);

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		public int Width () => Right - Left;

		public int Height () => Bottom - Top;

		public int CenterX () => (Left + Right) / 2;

		public int CenterY () => (Top + Bottom) / 2;

		public bool IsEmpty => Left >= Right || Top >= Bottom;

		public void Set (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public void SetEmpty () => Set (0, 0, 0, 0);

		public bool Contains (int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;

		public override string ToString () => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
	}

	[Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
	public partial class PorterDuff : Java.Lang.Object
	{
		[Register ("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
		public sealed partial class Mode : Java.Lang.Enum
		{
			Mode (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
			}

			public string Name { get; }

			public override string ToString () => Name;

			public static Mode Clear { get; } = new Mode ("CLEAR");
			public static Mode Src { get; } = new Mode ("SRC");
			public static Mode Dst { get; } = new Mode ("DST");
			public static Mode SrcOver { get; } = new Mode ("SRC_OVER");
			public static Mode SrcIn { get; } = new Mode ("SRC_IN");
			public static Mode SrcAtop { get; } = new Mode ("SRC_ATOP");
			public static Mode DstIn { get; } = new Mode ("DST_IN");
			public static Mode Multiply { get; } = new Mode ("MULTIPLY");
			public static Mode Screen { get; } = new Mode ("SCREEN");
		}
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public partial class ColorFilter : Java.Lang.Object
	{
		public ColorFilter ()
		{
		}
	}

	[Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
	public partial class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; }

		public PorterDuff.Mode Mode { get; }
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>Something that can be drawn. On this device a drawable keeps its state; it is never drawn.</summary>
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract partial class Drawable : Java.Lang.Object
	{
		protected Drawable ()
		{
		}

		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The drawable behind a resource id: a ColorDrawable for a colour, otherwise a drawable that names the resource.</summary>
		internal static Drawable FromResource (int id)
		{
			if (!AppResources.TryGetName (id, out var kind, out var name))
				throw new Resources.NotFoundException ("Drawable resource ID #0x" + id.ToString ("x"));
			if (kind == "color")
				return new ColorDrawable (new Color (AppResources.GetColor (id)));
			return new ResourceDrawable (id, kind + "/" + name);
		}

		public Rect Bounds { get; set; } = new Rect ();

		public virtual int IntrinsicWidth => -1;

		public virtual int IntrinsicHeight => -1;

		public virtual int Alpha { get; set; } = 255;

		public virtual int MinimumWidth => 0;

		public virtual int MinimumHeight => 0;

		public virtual void SetAlpha (int alpha) => Alpha = alpha;

		public ColorFilter ColorFilter { get; private set; }

		public ColorStateList TintList { get; private set; }

		public int [] State { get; private set; } = new int [0];

		public bool IsVisible { get; private set; } = true;

		public virtual void SetBounds (int left, int top, int right, int bottom) => Bounds = new Rect (left, top, right, bottom);

		public virtual Drawable Mutate () => this;

		public virtual void SetTint (int tintColor) => TintList = ColorStateList.ValueOf (new Color (tintColor));

		public virtual void SetTintList (ColorStateList tint) => TintList = tint;

		public virtual void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;

		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);

		public void ClearColorFilter () => ColorFilter = null;

		public virtual bool SetState (int [] stateSet)
		{
			State = stateSet ?? new int [0];
			return true;
		}

		public virtual bool SetVisible (bool visible, bool restart)
		{
			bool changed = IsVisible != visible;
			IsVisible = visible;
			return changed;
		}

		public virtual void Draw (Canvas canvas)
		{
		}

		/// <summary>
		/// Android's base Drawable returns null here, and this state's NewDrawable hands back the
		/// same instance rather than a new drawable.
		/// </summary>
		public virtual ConstantState GetConstantState () => new SameConstantState (this);

		public void InvalidateSelf ()
		{
		}

		[Register ("android/graphics/drawable/Drawable$ConstantState", DoNotGenerateAcw = true)]
		public abstract partial class ConstantState : Java.Lang.Object
		{
			public abstract Drawable NewDrawable ();
		}

		sealed class SameConstantState : ConstantState
		{
			readonly Drawable drawable;

			internal SameConstantState (Drawable drawable) => this.drawable = drawable;

			public override Drawable NewDrawable () => drawable;
		}
	}

	/// <summary>A drawable resource of the app (drawable/ or mipmap/), known by its name.</summary>
	internal sealed class ResourceDrawable : Drawable
	{
		internal ResourceDrawable (int resourceId, string name)
		{
			ResourceId = resourceId;
			Name = name;
		}

		internal int ResourceId { get; }

		internal string Name { get; }

		public override string ToString () => "@" + Name;
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public partial class ColorDrawable : Drawable
	{
		public ColorDrawable ()
		{
		}

		public ColorDrawable (Color color) => Color = color;

		public Color Color { get; set; }

		public override string ToString () => Color.ToString ();
	}

	public enum ShapeType
	{
		Rectangle = 0,
		Oval = 1,
		Line = 2,
		Ring = 3,
	}

	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public partial class GradientDrawable : Drawable
	{
		public GradientDrawable ()
		{
		}

		public ShapeType Shape { get; private set; }

		public ColorStateList Color { get; private set; }

		public float CornerRadius { get; private set; }

		public int StrokeWidth { get; private set; }

		public ColorStateList StrokeColor { get; private set; }

		public void SetShape (ShapeType shape) => Shape = shape;

		public void SetColor (int argb) => Color = ColorStateList.ValueOf (new Color (argb));

		public void SetColor (ColorStateList colorStateList) => Color = colorStateList;

		public void SetCornerRadius (float radius) => CornerRadius = radius;

		/// <summary>
		/// Only the first radius is kept, while Android keeps all eight values.
		/// </summary>
		public void SetCornerRadii (float [] radii) => CornerRadius = radii == null || radii.Length == 0 ? 0 : radii [0];

		public void SetStroke (int width, int color)
		{
			StrokeWidth = width;
			StrokeColor = ColorStateList.ValueOf (new Color (color));
		}

		public void SetStroke (int width, ColorStateList colorStateList)
		{
			StrokeWidth = width;
			StrokeColor = colorStateList;
		}
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Resources res, Bitmap bitmap) => Bitmap = bitmap;

		public Bitmap Bitmap { get; }

		public override int IntrinsicWidth => Bitmap?.Width ?? -1;

		public override int IntrinsicHeight => Bitmap?.Height ?? -1;

		public override string ToString () => Bitmap == null ? "bitmap" : "bitmap " + Bitmap.Width + "x" + Bitmap.Height;
	}

	[Register ("android/graphics/drawable/InsetDrawable", DoNotGenerateAcw = true)]
	public partial class InsetDrawable : Drawable
	{
		public InsetDrawable (Drawable drawable, int inset)
			: this (drawable, inset, inset, inset, inset)
		{
		}

		public InsetDrawable (Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
		{
			Drawable = drawable;
			InsetLeft = insetLeft;
			InsetTop = insetTop;
			InsetRight = insetRight;
			InsetBottom = insetBottom;
		}

		public Drawable Drawable { get; }

		public int InsetLeft { get; }

		public int InsetTop { get; }

		public int InsetRight { get; }

		public int InsetBottom { get; }
	}

	/// <summary>A drawable made of child drawables, one shown at a time.</summary>
	[Register ("android/graphics/drawable/DrawableContainer", DoNotGenerateAcw = true)]
	public partial class DrawableContainer : Drawable
	{
		public DrawableContainer ()
		{
		}

		internal virtual Drawable [] Children => new Drawable [0];

		public override ConstantState GetConstantState () => new DrawableContainerState (this);

		[Register ("android/graphics/drawable/DrawableContainer$DrawableContainerState", DoNotGenerateAcw = true)]
		public partial class DrawableContainerState : ConstantState
		{
			readonly DrawableContainer owner;

			internal DrawableContainerState (DrawableContainer owner) => this.owner = owner;

			public Drawable [] GetChildren () => owner.Children;

			public int ChildCount => owner.Children.Length;

			/// <summary>
			/// This returns the container itself, where Android builds a new drawable.
			/// </summary>
			public override Drawable NewDrawable () => owner;
		}
	}

	[Register ("android/graphics/drawable/StateListDrawable", DoNotGenerateAcw = true)]
	public partial class StateListDrawable : DrawableContainer
	{
		readonly System.Collections.Generic.List<(int [] States, Drawable Drawable)> states = new System.Collections.Generic.List<(int [], Drawable)> ();

		public StateListDrawable ()
		{
		}

		public void AddState (int [] stateSet, Drawable drawable) => states.Add ((stateSet ?? new int [0], drawable));

		public int StateCount => states.Count;

		internal override Drawable [] Children => states.ConvertAll (s => s.Drawable).ToArray ();

		/// <summary>The drawable of the first state set that the current state matches.</summary>
		public Drawable Current {
			get {
				foreach (var entry in states) {
					bool match = true;
					foreach (var state in entry.States) {
						if ((Array.IndexOf (State, Math.Abs (state)) >= 0) != state > 0) {
							match = false;
							break;
						}
					}
					if (match)
						return entry.Drawable;
				}
				return null;
			}
		}
	}
}
