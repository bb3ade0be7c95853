// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.View, the compatibility helpers for views and
// gestures. Window insets here are those of a device without system bars drawn over the app: all zero.

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.Graphics;
using AndroidX.Core.View.Accessibility;

namespace AndroidX.Core.View
{
	[Register ("androidx/core/view/ViewCompat", DoNotGenerateAcw = true)]
	public partial class ViewCompat : Java.Lang.Object
	{
		static readonly ConditionalWeakTable<global::Android.Views.View, List<(int Id, string Label, IAccessibilityViewCommand Command)>> accessibilityActions
			= new ConditionalWeakTable<global::Android.Views.View, List<(int, string, IAccessibilityViewCommand)>> ();

		// The ids AndroidX gives custom accessibility actions (R.id.accessibility_custom_action_0 ... 31).
		const int FirstCustomActionId = 0x7f0a0000;
		const int CustomActionCount = 32;

		protected ViewCompat ()
		{
		}

		public static void SetBackground (global::Android.Views.View view, Drawable background) => view.SetBackground (background);

		/// <summary>Adds an action that screen readers offer for the view; its id, or -1 when the view has all it can have.</summary>
		public static int AddAccessibilityAction (global::Android.Views.View view, string label, IAccessibilityViewCommand command)
		{
			if (view == null)
				throw new ArgumentNullException (nameof (view));
			var actions = accessibilityActions.GetOrCreateValue (view);
			actions.RemoveAll (a => a.Label == label);
			for (int id = FirstCustomActionId; id < FirstCustomActionId + CustomActionCount; id++) {
				if (actions.Exists (a => a.Id == id))
					continue;
				actions.Add ((id, label, command));
				return id;
			}
			return -1;
		}
	}

	/// <summary>The parts of the window that system bars or the keyboard cover.</summary>
	[Register ("androidx/core/view/WindowInsetsCompat", DoNotGenerateAcw = true)]
	public partial class WindowInsetsCompat : Java.Lang.Object
	{
		readonly Dictionary<int, Insets> insetsByType;

		internal WindowInsetsCompat (Dictionary<int, Insets> insetsByType) => this.insetsByType = insetsByType ?? new Dictionary<int, Insets> ();

		/// <summary>The insets of the types in the mask, combined (the largest on each side).</summary>
		public Insets GetInsets (int typeMask)
		{
			var result = Insets.None;
			foreach (var entry in insetsByType)
				if ((entry.Key & typeMask) != 0)
					result = Insets.Max (result, entry.Value);
			return result;
		}

		[Register ("androidx/core/view/WindowInsetsCompat$Type", DoNotGenerateAcw = true)]
		public sealed partial class Type : Java.Lang.Object
		{
			Type ()
			{
			}

			public static int StatusBars () => 1;

			public static int NavigationBars () => 1 << 1;

			public static int Ime () => 1 << 3;

			public static int SystemBars () => StatusBars () | NavigationBars ();
		}
	}

	/// <summary>Hears the window insets a view gets, and answers the insets left for its children.</summary>
	[Register ("androidx/core/view/OnApplyWindowInsetsListener", DoNotGenerateAcw = true)]
	public partial interface IOnApplyWindowInsetsListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		WindowInsetsCompat OnApplyWindowInsets (global::Android.Views.View v, WindowInsetsCompat insets);
	}

	/// <summary>Detects gestures in touch events, through the platform's GestureDetector.</summary>
	[Register ("androidx/core/view/GestureDetectorCompat", DoNotGenerateAcw = true)]
	public sealed partial class GestureDetectorCompat : Java.Lang.Object
	{
		readonly GestureDetector detector;

		public GestureDetectorCompat (Context context, GestureDetector.IOnGestureListener listener)
			=> detector = new GestureDetector (context, listener);

		public bool OnTouchEvent (MotionEvent e) => detector.OnTouchEvent (e);
	}

	/// <summary>Changes what screen readers learn about a view.</summary>
	[Register ("androidx/core/view/AccessibilityDelegateCompat", DoNotGenerateAcw = true)]
	public partial class AccessibilityDelegateCompat : Java.Lang.Object
	{
		public AccessibilityDelegateCompat ()
		{
		}

		protected AccessibilityDelegateCompat (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
