// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.View.Accessibility, the actions screen readers can
// perform on a view.

using System;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Core.View.Accessibility
{
	/// <summary>Performs an accessibility action on a view.</summary>
	[Register ("androidx/core/view/accessibility/AccessibilityViewCommand", DoNotGenerateAcw = true)]
	public partial interface IAccessibilityViewCommand : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		bool Perform (global::Android.Views.View view, AccessibilityViewCommandCommandArguments arguments);
	}

	/// <summary>The arguments an accessibility action is performed with.</summary>
	[Register ("androidx/core/view/accessibility/AccessibilityViewCommand$CommandArguments", DoNotGenerateAcw = true)]
	public abstract partial class AccessibilityViewCommandCommandArguments : Java.Lang.Object
	{
		protected AccessibilityViewCommandCommandArguments ()
		{
		}

		protected AccessibilityViewCommandCommandArguments (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
