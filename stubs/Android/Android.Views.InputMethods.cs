// Stand-in for the Android platform (Mono.Android): Android.Views.InputMethods. The device has no on-screen keyboard;
// showing and hiding it only records whether it would be shown.

using System;
using Android.Runtime;
using Android.Views;

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		Unspecified = 0,
		ImeNull = 0,
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
		Previous = 7,
		ImeMaskAction = 255,
		ImeFlagNoEnterAction = 1073741824,
		ImeFlagNoExtractUi = 268435456,
		ImeFlagNoFullscreen = 33554432,
	}

	[Flags]
	public enum ShowFlags
	{
		None = 0,
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed partial class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager ();

		InputMethodManager ()
		{
		}

		/// <summary>Whether the keyboard would be showing now.</summary>
		public bool IsAcceptingText { get; private set; }

		public bool IsActive () => IsAcceptingText;

		public bool IsActive (View view) => IsAcceptingText && view != null && view.IsFocused;

		public bool ShowSoftInput (View view, ShowFlags flags)
		{
			IsAcceptingText = view != null;
			return IsAcceptingText;
		}

		public bool ShowSoftInput (View view, int flags) => ShowSoftInput (view, (ShowFlags) flags);

		/// <summary>
		/// The token and flags are ignored here; Android hides the keyboard only for the window
		/// that holds input focus.
		/// </summary>
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			bool wasShowing = IsAcceptingText;
			IsAcceptingText = false;
			return wasShowing;
		}

		public bool HideSoftInputFromWindow (IBinder windowToken, int flags) => HideSoftInputFromWindow (windowToken, (HideSoftInputFlags) flags);

		public void ToggleSoftInput (ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsAcceptingText = !IsAcceptingText;

		public void ToggleSoftInput (int showFlags, int hideFlags) => IsAcceptingText = !IsAcceptingText;

		public void ToggleSoftInputFromWindow (IBinder windowToken, ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsAcceptingText = !IsAcceptingText;

		public void ToggleSoftInputFromWindow (IBinder windowToken, int showFlags, int hideFlags) => IsAcceptingText = !IsAcceptingText;

		public void RestartInput (View view)
		{
		}
	}
}
