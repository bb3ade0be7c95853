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

		string videoPath;
		bool playing;

		public virtual void SetVideoPath (string path)
		{
			videoPath = path;
			playing = false;
		}

		public virtual void Start () => playing = videoPath != null;

		public override string ToString () => base.ToString () + (videoPath == null ? "" : (playing ? " playing " : " ") + videoPath);
	}
}
