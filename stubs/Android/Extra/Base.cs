// Stand-in for the Android platform (Mono.Android): the members that the app's base screens, dialogs and background
// work call and the rest of the stand-in lacks: a background service, which the device makes and starts on the UI loop
// when the app starts one of its own (StartService), and writing a bitmap out as a PNG image. A bitmap here keeps only its size, so the image
// written has that size and blank (transparent) pixels.

using System;
using System.IO;
using System.IO.Compression;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
		RedeliverIntent = 3
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2
	}

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract partial class Service : ContextWrapper
	{
		protected Service ()
			: base (null)
		{
		}

		public Application Application => Application.Current;

		public virtual void OnCreate ()
		{
		}

		public virtual StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

		public abstract Android.Views.IBinder OnBind (Intent intent);

		public virtual void OnDestroy ()
		{
		}

		public void StopSelf ()
		{
			OnDestroy ();
		}

		static int lastStartId;

		/// <summary>Makes the app's service of that type and starts it with the intent, as the system does.</summary>
		internal static void Start (Type type, Intent intent)
		{
			var service = (Service) Activator.CreateInstance (type, true);
			service.OnCreate ();
			service.OnStartCommand (intent, 0, ++lastStartId);
		}
	}
}

namespace Android.Graphics
{
	public sealed partial class Bitmap
	{
		[Register ("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
		public sealed partial class CompressFormat : Java.Lang.Object
		{
			CompressFormat (string name) => Name = name;

			public string Name { get; }

			public static CompressFormat Png { get; } = new CompressFormat ("PNG");

			public override string ToString () => Name;
		}

		/// <summary>Writes the bitmap as a PNG image (the only format this device writes); quality is ignored, as for PNG on a device.</summary>
		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			if (format != CompressFormat.Png || stream == null)
				return false;

			var signature = new byte [] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			stream.Write (signature, 0, signature.Length);

			var header = new byte [13];
			WriteInt (header, 0, Width);
			WriteInt (header, 4, Height);
			header [8] = 8;  // bit depth
			header [9] = 6;  // colour type: RGBA
			WriteChunk (stream, "IHDR", header);

			using (var pixels = new MemoryStream ()) {
				using (var zlib = new ZLibStream (pixels, CompressionLevel.Optimal, true)) {
					// Each row starts with filter type 0 and holds four zero bytes per pixel.
					var row = new byte [1 + Width * 4];
					for (int y = 0; y < Height; y++)
						zlib.Write (row, 0, row.Length);
				}
				WriteChunk (stream, "IDAT", pixels.ToArray ());
			}

			WriteChunk (stream, "IEND", Array.Empty<byte> ());
			return true;
		}

		static void WriteChunk (Stream stream, string type, byte [] data)
		{
			var length = new byte [4];
			WriteInt (length, 0, data.Length);
			stream.Write (length, 0, 4);

			var typeAndData = new byte [4 + data.Length];
			for (int i = 0; i < 4; i++)
				typeAndData [i] = (byte) type [i];
			Array.Copy (data, 0, typeAndData, 4, data.Length);
			stream.Write (typeAndData, 0, typeAndData.Length);

			var crc = new byte [4];
			WriteInt (crc, 0, (int) Crc32 (typeAndData));
			stream.Write (crc, 0, 4);
		}

		static void WriteInt (byte [] buffer, int offset, int value)
		{
			buffer [offset] = (byte) (value >> 24);
			buffer [offset + 1] = (byte) (value >> 16);
			buffer [offset + 2] = (byte) (value >> 8);
			buffer [offset + 3] = (byte) value;
		}

		static uint Crc32 (byte [] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (var b in data) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return crc ^ 0xFFFFFFFF;
		}
	}
}
