// Stand-in for the Android platform (AndroidX AppCompat): AndroidX.AppCompat.Content.Res. The app names the namespace
// but calls nothing of it.

using System;
using Android.Runtime;

namespace AndroidX.AppCompat.Content.Res
{
	[Register ("androidx/appcompat/content/res/AppCompatResources", DoNotGenerateAcw = true)]
	public sealed partial class AppCompatResources : Java.Lang.Object
	{
		AppCompatResources ()
		{
		}
	}
}
