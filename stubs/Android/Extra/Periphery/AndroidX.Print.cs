// Stand-in for the Android platform (AndroidX Print): AndroidX.Print. This device has no printer: a print job is kept
// in the device's print queue and goes no further.

using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace AndroidX.Print
{
	[Register ("androidx/print/PrintHelper", DoNotGenerateAcw = true)]
	public sealed partial class PrintHelper : Java.Lang.Object
	{
		public const int ScaleModeFit = 1;
		public const int ScaleModeFill = 2;

		static readonly List<(string JobName, int Width, int Height, int ScaleMode)> queue = new List<(string, int, int, int)> ();

		public PrintHelper (Context context)
		{
			if (context == null)
				throw new ArgumentNullException (nameof (context));
		}

		public int ScaleMode { get; set; } = ScaleModeFill;

		/// <summary>The jobs sent to print on this device: the job's name, the image's size and how it was to be scaled.</summary>
		internal static IReadOnlyList<(string JobName, int Width, int Height, int ScaleMode)> Queue {
			get {
				lock (queue)
					return queue.ToArray ();
			}
		}

		public void PrintBitmap (string jobName, Bitmap bitmap)
		{
			if (bitmap == null)
				return;
			lock (queue)
				queue.Add ((jobName, bitmap.Width, bitmap.Height, ScaleMode));
		}
	}
}
