// Stand-in for the Android platform (Sceneform binding): Google.AR.Sceneform.Utilities.

using System;
using Android.Runtime;

namespace Google.AR.Sceneform.Utilities
{
	[Register ("com/google/ar/sceneform/utilities/Preconditions", DoNotGenerateAcw = true)]
	public partial class Preconditions : Java.Lang.Object
	{
		Preconditions ()
		{
		}

		/// <summary>The reference, which must not be null.</summary>
		public static Java.Lang.Object CheckNotNull (Java.Lang.Object reference)
			=> reference ?? throw new ArgumentNullException (nameof (reference));
	}
}
