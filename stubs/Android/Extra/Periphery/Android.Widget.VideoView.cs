// Stand-in for the Android platform (Mono.Android): Android.Widget.VideoView. Nothing is decoded or shown: the view
// records the address it is given and whether it is playing, and tells them as its text (the device's screen).

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/VideoView", DoNotGenerateAcw = true)]
	public partial class VideoView : View
	{
		public VideoView (Context context)
			: base (context)
		{
		}

		public VideoView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		protected VideoView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The address of the video set last.</summary>
		public string VideoPath { get; private set; }

		public bool IsPlaying { get; private set; }

		public virtual void SetVideoPath (string path)
		{
			VideoPath = path;
			IsPlaying = false;
		}

		public virtual void Start () => IsPlaying = VideoPath != null;

		public virtual void StopPlayback () => IsPlaying = false;

		public override string ToString () => base.ToString () + (VideoPath == null ? "" : (IsPlaying ? " playing " : " ") + VideoPath);
	}
}
