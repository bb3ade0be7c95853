// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.Graphics, insets as four sides.

using System;
using Android.Runtime;

namespace AndroidX.Core.Graphics
{
	[Register ("androidx/core/graphics/Insets", DoNotGenerateAcw = true)]
	public sealed partial class Insets : Java.Lang.Object
	{
		Insets (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public static Insets None { get; } = new Insets (0, 0, 0, 0);

		public static Insets Of (int left, int top, int right, int bottom)
			=> left == 0 && top == 0 && right == 0 && bottom == 0 ? None : new Insets (left, top, right, bottom);

		public static Insets Max (Insets a, Insets b)
			=> Of (Math.Max (a.Left, b.Left), Math.Max (a.Top, b.Top), Math.Max (a.Right, b.Right), Math.Max (a.Bottom, b.Bottom));

		public int Left { get; }

		public int Top { get; }

		public int Right { get; }

		public int Bottom { get; }

		public override bool Equals (object obj) => obj is Insets other && other.Left == Left && other.Top == Top && other.Right == Right && other.Bottom == Bottom;

		public override int GetHashCode () => HashCode.Combine (Left, Top, Right, Bottom);

		public override string ToString () => "Insets{left=" + Left + ", top=" + Top + ", right=" + Right + ", bottom=" + Bottom + "}";
	}
}
