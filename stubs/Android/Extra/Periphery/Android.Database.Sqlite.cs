// Stand-in for the Android platform (Mono.Android): Android.Database.Sqlite. The app keeps its data with its own SQLite
// library and only names this namespace.

using System;
using Android.Runtime;

namespace Android.Database.Sqlite
{
	/// <summary>A platform SQLite database; nothing of it is used here.</summary>
	[Register ("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
	public sealed partial class SQLiteDatabase : Java.Lang.Object
	{
		internal SQLiteDatabase (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
