// Stand-in for the Android platform (Material Components binding): Google.Android.Material.MaterialSwitch, an on/off
// switch in the Material style; it checks like any compound button.

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.MaterialSwitch
{
	[Register ("com/google/android/material/materialswitch/MaterialSwitch", DoNotGenerateAcw = true)]
	public partial class MaterialSwitch : CompoundButton
	{
		public MaterialSwitch (Context context)
			: base (context)
		{
		}

		public MaterialSwitch (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public MaterialSwitch (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected MaterialSwitch (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
