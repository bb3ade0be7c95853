// Stand-in for the Android platform (Material Components binding): Google.Android.Material.CheckBox, a check box in
// the Material style; it checks like any check box.

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.CheckBox
{
	[Register ("com/google/android/material/checkbox/MaterialCheckBox", DoNotGenerateAcw = true)]
	public partial class MaterialCheckBox : AppCompatCheckBox
	{
		public MaterialCheckBox (Context context)
			: base (context)
		{
		}

		public MaterialCheckBox (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public MaterialCheckBox (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected MaterialCheckBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
