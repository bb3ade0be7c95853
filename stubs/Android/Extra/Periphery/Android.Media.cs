// Stand-in for the Android platform (Mono.Android): Android.Media, the EXIF tags of JPEG images, read for real from the
// image's EXIF segment.

using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
	/// <summary>The EXIF orientation values.</summary>
	public enum Orientation
	{
		Undefined = 0,
		Normal = 1,
		FlipHorizontal = 2,
		Rotate180 = 3,
		FlipVertical = 4,
		Transpose = 5,
		Rotate90 = 6,
		Transverse = 7,
		Rotate270 = 8,
	}

	/// <summary>Reads the EXIF tags of a JPEG image (the integer tags of its main image directory).</summary>
	[Register ("android/media/ExifInterface", DoNotGenerateAcw = true)]
	public partial class ExifInterface : Java.Lang.Object
	{
		public const string TagImageWidth = "ImageWidth";
		public const string TagImageLength = "ImageLength";
		public const string TagOrientation = "Orientation";

		static readonly Dictionary<int, string> tagNames = new Dictionary<int, string> {
			{ 0x0100, TagImageWidth },
			{ 0x0101, TagImageLength },
			{ 0x0112, TagOrientation },
		};

		readonly Dictionary<string, int> attributes = new Dictionary<string, int> ();

		public ExifInterface (string filename)
		{
			if (filename == null)
				throw new ArgumentNullException (nameof (filename));
			using (var stream = File.OpenRead (filename))
				Read (stream);
		}

		public ExifInterface (Stream inputStream)
		{
			if (inputStream == null)
				throw new ArgumentNullException (nameof (inputStream));
			Read (inputStream);
		}

		/// <summary>The tag's value, or the default when the image does not have it.</summary>
		public int GetAttributeInt (string tag, int defaultValue)
		{
			if (tag == null)
				throw new ArgumentNullException (nameof (tag));
			return attributes.TryGetValue (tag, out int value) ? value : defaultValue;
		}

		void Read (Stream stream)
		{
			var data = new MemoryStream ();
			stream.CopyTo (data);
			var d = data.ToArray ();
			if (d.Length < 4 || d [0] != 0xff || d [1] != 0xd8)
				return;
			int i = 2;
			while (i + 4 <= d.Length && d [i] == 0xff) {
				byte marker = d [i + 1];
				if (marker == 0xda || marker == 0xd9)
					return;
				int length = (d [i + 2] << 8) | d [i + 3];
				if (marker == 0xe1 && length >= 8 && i + 4 + 6 <= d.Length
					&& d [i + 4] == 'E' && d [i + 5] == 'x' && d [i + 6] == 'i' && d [i + 7] == 'f' && d [i + 8] == 0 && d [i + 9] == 0) {
					ReadTiff (d, i + 10, Math.Min (d.Length, i + 2 + length));
					return;
				}
				i += 2 + length;
			}
		}

		/// <summary>Reads the first image directory of the TIFF structure at start.</summary>
		void ReadTiff (byte [] d, int start, int end)
		{
			if (start + 8 > end)
				return;
			bool little = d [start] == 'I' && d [start + 1] == 'I';
			if (!little && !(d [start] == 'M' && d [start + 1] == 'M'))
				return;
			int U16 (int at) => little ? d [at] | (d [at + 1] << 8) : (d [at] << 8) | d [at + 1];
			int U32 (int at) => little ? d [at] | (d [at + 1] << 8) | (d [at + 2] << 16) | (d [at + 3] << 24) : (d [at] << 24) | (d [at + 1] << 16) | (d [at + 2] << 8) | d [at + 3];
			int ifd = start + U32 (start + 4);
			if (ifd + 2 > end)
				return;
			int count = U16 (ifd);
			for (int n = 0; n < count; n++) {
				int entry = ifd + 2 + n * 12;
				if (entry + 12 > end)
					return;
				if (!tagNames.TryGetValue (U16 (entry), out var name))
					continue;
				int type = U16 (entry + 2);
				if (type == 3)
					attributes [name] = U16 (entry + 8);
				else if (type == 4)
					attributes [name] = U32 (entry + 8);
			}
		}
	}
}
