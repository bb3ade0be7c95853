// Stand-in for the Android platform (Mono.Android): Java.IO types that the bindings and the app use. A File is a
// path on this machine's file system.

using System;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/Serializable", DoNotGenerateAcw = true)]
	public partial interface ISerializable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object, ISerializable
	{
		readonly string path;

		protected File (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public File (string pathname) => path = pathname ?? throw new ArgumentNullException (nameof (pathname));

		public File (string parent, string child) => path = parent == null ? child : System.IO.Path.Combine (parent, child);

		public File (File parent, string child) => path = parent == null ? child : System.IO.Path.Combine (parent.path, child);

		public string Path => path;

		public string AbsolutePath => System.IO.Path.GetFullPath (path);

		/// <summary>
		/// Symbolic links are not resolved here, unlike Java's getCanonicalPath.
		/// </summary>
		public string CanonicalPath => AbsolutePath;

		public File AbsoluteFile => new File (AbsolutePath);

		public string Name => System.IO.Path.GetFileName (path.TrimEnd (System.IO.Path.DirectorySeparatorChar));

		public string Parent => System.IO.Path.GetDirectoryName (AbsolutePath);

		public File ParentFile => Parent == null ? null : new File (Parent);

		public bool IsDirectory => Directory.Exists (path);

		public bool IsFile => System.IO.File.Exists (path);

		public bool Exists () => IsFile || IsDirectory;

		public long Length () => IsFile ? new FileInfo (path).Length : 0;

		public long LastModified () => Exists () ? new DateTimeOffset (System.IO.File.GetLastWriteTimeUtc (path)).ToUnixTimeMilliseconds () : 0;

		public bool Mkdir ()
		{
			if (Exists ())
				return false;
			// This also creates missing parents, where Java's mkdir returns false.
			Directory.CreateDirectory (path);
			return true;
		}

		public bool Mkdirs () => Mkdir ();

		public bool CreateNewFile ()
		{
			if (Exists ())
				return false;
			System.IO.File.Create (path).Dispose ();
			return true;
		}

		public bool Delete ()
		{
			if (IsFile) {
				System.IO.File.Delete (path);
				return true;
			}
			if (IsDirectory && !Directory.EnumerateFileSystemEntries (path).Any ()) {
				Directory.Delete (path);
				return true;
			}
			return false;
		}

		public File [] ListFiles () => IsDirectory ? Directory.GetFileSystemEntries (path).Select (p => new File (p)).ToArray () : null;

		public string [] List () => IsDirectory ? Directory.GetFileSystemEntries (path).Select (System.IO.Path.GetFileName).ToArray () : null;

		public override string ToString () => path;

		public override bool Equals (object obj) => obj is File other && other.path == path;

		public override int GetHashCode () => path?.GetHashCode () ?? 0;
	}
}
