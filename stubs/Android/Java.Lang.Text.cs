// Stand-in for the Android platform (Mono.Android): Java.Lang strings, runnables and exceptions that the UI code uses.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>A readable sequence of characters: a Java string or a styled text.</summary>
	[Register ("java/lang/CharSequence", DoNotGenerateAcw = true)]
	public partial interface ICharSequence : IJavaObject, IDisposable, Java.Interop.IJavaPeerable, IEnumerable<char>
	{
		char CharAt (int index);

		int Length ();

		ICharSequence SubSequenceFormatted (int start, int end);

		string ToString ();
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;

		public String ()
			: this (string.Empty)
		{
		}

		public String (string value) => this.value = value ?? string.Empty;

		public String (char [] value) => this.value = new string (value);

		public char CharAt (int index) => value [index];

		public int Length () => value.Length;

		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));

		public override string ToString () => value;

		public override bool Equals (object obj) => obj is String other && other.value == value;

		public override int GetHashCode () => value.GetHashCode ();

		public IEnumerator<char> GetEnumerator () => value.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();

		public static implicit operator String (string value) => value == null ? null : new String (value);

		public static explicit operator string (String value) => value?.value;

		/// <summary>Java's String.format for the %s, %d and %f conversions that resource strings use.</summary>
		public static string Format (string format, params object [] args)
		{
			// With no arguments the text comes back as is, so %% stays doubled, while Java's
			// format still turns it into one percent sign.
			if (format == null || args == null || args.Length == 0)
				return format;
			var result = new System.Text.StringBuilder ();
			int next = 0;
			for (int i = 0; i < format.Length; i++) {
				char c = format [i];
				if (c != '%' || i + 1 >= format.Length) {
					result.Append (c);
					continue;
				}
				int j = i + 1;
				if (format [j] == '%') {
					result.Append ('%');
					i = j;
					continue;
				}
				int argIndex = -1;
				int dollar = format.IndexOf ('$', j);
				if (dollar > j && int.TryParse (format.Substring (j, dollar - j), out var position)) {
					argIndex = position - 1;
					j = dollar + 1;
				}
				int start = j;
				while (j < format.Length && !char.IsLetter (format [j]))
					j++;
				if (j >= format.Length) {
					result.Append (format, i, format.Length - i);
					break;
				}
				// Only a precision after a dot is used; width and other flags are ignored, so %5d
				// is not padded as in Java.
				var flags = format.Substring (start, j - start);
				char conversion = format [j];
				if (argIndex < 0)
					argIndex = next++;
				// A missing argument becomes null, giving "null" for %s and 0 for %d or %f, where
				// Java throws.
				object arg = argIndex < args.Length ? args [argIndex] : null;
				switch (char.ToLowerInvariant (conversion)) {
				case 'd':
					result.Append (Convert.ToInt64 (Unwrap (arg), CultureInfo.InvariantCulture).ToString (CultureInfo.InvariantCulture));
					break;
				case 'f':
					int dot = flags.IndexOf ('.');
					int digits = dot >= 0 && int.TryParse (flags.Substring (dot + 1), out var d) ? d : 6;
					result.Append (Convert.ToDouble (Unwrap (arg), CultureInfo.InvariantCulture).ToString ("F" + digits, CultureInfo.InvariantCulture));
					break;
				default:
					result.Append (Unwrap (arg)?.ToString () ?? "null");
					break;
				}
				i = j;
			}
			return result.ToString ();
		}

		static object Unwrap (object arg) => arg is String s ? s.value : arg;
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public partial interface IRunnable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void Run ();
	}

	/// <summary>A runnable that calls a managed action.</summary>
	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public sealed partial class Runnable : Object, IRunnable
	{
		readonly Action handler;

		public Runnable (Action handler) => this.handler = handler ?? throw new ArgumentNullException (nameof (handler));

		public void Run () => handler ();
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, Java.Interop.IJavaPeerable
	{
		public Throwable ()
		{
		}

		public Throwable (string message)
			: base (message)
		{
		}

		public Throwable (string message, System.Exception innerException)
			: base (message, innerException)
		{
		}

		/// <summary>
		/// The reference is dropped, unlike Mono.Android, which keeps it as the handle; Handle is
		/// always zero here.
		/// </summary>
		protected Throwable (IntPtr javaReference, JniHandleOwnership transfer)
		{
		}

		public IntPtr Handle => IntPtr.Zero;

		public Java.Interop.JniObjectReference PeerReference => default;

		public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;

		public string LocalizedMessage => Message;

		public void Dispose ()
		{
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable
	{
		public Exception ()
		{
		}

		public Exception (string message)
			: base (message)
		{
		}

		protected Exception (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception
	{
		public RuntimeException ()
		{
		}

		public RuntimeException (string message)
			: base (message)
		{
		}

		protected RuntimeException (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException ()
		{
		}

		public IllegalStateException (string message)
			: base (message)
		{
		}
	}

	[Register ("java/lang/ClassCastException", DoNotGenerateAcw = true)]
	public partial class ClassCastException : RuntimeException
	{
		public ClassCastException ()
		{
		}

		public ClassCastException (string message)
			: base (message)
		{
		}
	}

	[Register ("java/lang/IndexOutOfBoundsException", DoNotGenerateAcw = true)]
	public partial class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException ()
		{
		}

		public IndexOutOfBoundsException (string message)
			: base (message)
		{
		}
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException ()
		{
		}

		public IllegalArgumentException (string message)
			: base (message)
		{
		}
	}
}

namespace Java.IO
{
	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public partial class IOException : Java.Lang.Exception
	{
		public IOException ()
		{
		}

		public IOException (string message)
			: base (message)
		{
		}
	}

	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public partial class FileNotFoundException : IOException
	{
		public FileNotFoundException ()
		{
		}

		public FileNotFoundException (string message)
			: base (message)
		{
		}
	}
}

namespace Android.Runtime
{
	public static partial class Extensions
	{
		/// <summary>The object as TResult; without a Java VM a peer has only its managed type, so this is a checked cast.</summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance)
			where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult result)
				return result;
			throw new InvalidCastException ("Unable to convert instance of type '" + instance.GetType ().FullName + "' to type '" + typeof (TResult).FullName + "'.");
		}
	}

	/// <summary>Marks an enum parameter or return value that maps a Java int constant.</summary>
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}
