// Stand-in for the Android platform (Mono.Android): Android.Views.Accessibility. The device runs no screen reader
// unless whoever plays it says so through AccessibilityManager.DeviceSpokenFeedback.

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.AccessibilityServices;
using Android.Runtime;

namespace Android.Views.Accessibility
{
	/// <summary>
	/// Tells whether accessibility is on. It is on while the device's DeviceSpokenFeedback setting is, and then one
	/// spoken-feedback service is running.
	/// </summary>
	[Register ("android/view/accessibility/AccessibilityManager", DoNotGenerateAcw = true)]
	public sealed partial class AccessibilityManager : Java.Lang.Object
	{
		internal AccessibilityManager ()
		{
		}

		/// <summary>Context.GetSystemService(AccessibilityService) answers with an AccessibilityManager.</summary>
		[ModuleInitializer]
		internal static void RegisterService ()
			=> Android.Content.Context.SystemServiceFactories [Android.Content.Context.AccessibilityService] = context => new AccessibilityManager ();

		/// <summary>The device's setting: whether a screen reader (spoken feedback) is running. Off unless set.</summary>
		public static bool DeviceSpokenFeedback { get; set; }

		public bool IsEnabled => DeviceSpokenFeedback;

		public IList<AccessibilityServiceInfo> GetEnabledAccessibilityServiceList (FeedbackFlags feedbackTypeFlags)
		{
			var services = new List<AccessibilityServiceInfo> ();
			if (DeviceSpokenFeedback && (feedbackTypeFlags & FeedbackFlags.Spoken) != 0)
				services.Add (new AccessibilityServiceInfo ("com.device.screenreader/.ScreenReaderService", FeedbackFlags.Spoken));
			return services;
		}
	}
}
