// Stand-in for the Android platform (Mono.Android): Android.AccessibilityServices, the description of a running
// accessibility service.

using System;
using Android.Runtime;

namespace Android.AccessibilityServices
{
	[Flags]
	public enum FeedbackFlags
	{
		AllMask = -1,
		Spoken = 1,
		Haptic = 2,
		Audible = 4,
		Visual = 8,
		Generic = 16,
		Braille = 32,
	}

	/// <summary>Describes a running accessibility service.</summary>
	[Register ("android/accessibilityservice/AccessibilityServiceInfo", DoNotGenerateAcw = true)]
	public partial class AccessibilityServiceInfo : Java.Lang.Object
	{
		internal AccessibilityServiceInfo (string id, FeedbackFlags feedbackType)
		{
			Id = id;
			FeedbackType = feedbackType;
		}

		public string Id { get; }

		public FeedbackFlags FeedbackType { get; }
	}
}
