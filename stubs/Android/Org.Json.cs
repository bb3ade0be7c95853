// Stand-in for the Android platform (Mono.Android): Org.Json.

using System;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONStringer", DoNotGenerateAcw = true)]
	public partial class JSONStringer : Java.Lang.Object
	{
		protected JSONStringer (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
