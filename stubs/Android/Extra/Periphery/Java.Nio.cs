// Stand-in for the Android platform (Mono.Android): Java.Nio, the byte buffers of the Java libraries.

using System;
using Android.Runtime;

namespace Java.Nio
{
	/// <summary>A buffer of bytes; the app names the namespace but takes nothing from it.</summary>
	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract partial class ByteBuffer : Java.Lang.Object
	{
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
