// Stand-in for the Android platform (Mono.Android): gesture detectors. They read the touches they are given: a down
// then an up close by is a tap (OnSingleTapUp, and OnSingleTapConfirmed when no second tap follows soon), a second
// tap is a double tap, movement is a scroll. With one pointer there is never a pinch.

using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public partial class GestureDetector : Java.Lang.Object
	{
		const int DoubleTapTimeout = 300;
		const float TouchSlop = 24f;

		readonly IOnGestureListener listener;
		IOnDoubleTapListener doubleTapListener;
		MotionEvent down;
		MotionEvent previousUp;
		bool moved;
		int tapGeneration;

		public GestureDetector (Context context, IOnGestureListener listener)
		{
			this.listener = listener ?? throw new ArgumentNullException (nameof (listener));
			doubleTapListener = listener as IOnDoubleTapListener;
		}

		public GestureDetector (IOnGestureListener listener)
			: this (null, listener)
		{
		}

		/// <summary>
		/// Only stored: this stub never calls OnShowPress or OnLongPress, while Android calls them
		/// for a held press.
		/// </summary>
		public bool IsLongpressEnabled { get; set; } = true;

		public void SetOnDoubleTapListener (IOnDoubleTapListener onDoubleTapListener) => doubleTapListener = onDoubleTapListener;

		public bool OnTouchEvent (MotionEvent ev)
		{
			switch (ev.ActionMasked) {
			case MotionEventActions.Down: {
				bool handled = false;
				if (doubleTapListener != null && previousUp != null && ev.EventTime - previousUp.EventTime <= DoubleTapTimeout) {
					tapGeneration++;
					handled |= doubleTapListener.OnDoubleTap (ev);
					// Only this down reaches OnDoubleTapEvent here; Android also passes it the
					// move and up events of the second tap.
					handled |= doubleTapListener.OnDoubleTapEvent (ev);
					previousUp = null;
				}
				down = MotionEvent.Obtain (ev);
				moved = false;
				handled |= listener.OnDown (ev);
				return handled;
			}
			case MotionEventActions.Move:
				if (down == null)
					return false;
				float dx = ev.GetX () - down.GetX (), dy = ev.GetY () - down.GetY ();
				if (!moved && dx * dx + dy * dy < TouchSlop * TouchSlop)
					return false;
				moved = true;
				// Distances run from the down here; Android gives the change since the previous
				// scroll.
				return listener.OnScroll (down, ev, -dx, -dy);
			case MotionEventActions.Up: {
				if (down == null)
					return false;
				bool handled;
				if (!moved) {
					handled = listener.OnSingleTapUp (ev);
					if (doubleTapListener != null) {
						var up = MotionEvent.Obtain (ev);
						previousUp = up;
						int generation = ++tapGeneration;
						UiLoop.PostDelayed (() => {
							if (generation == tapGeneration)
								doubleTapListener.OnSingleTapConfirmed (up);
						}, TimeSpan.FromMilliseconds (DoubleTapTimeout));
					}
				} else {
					float seconds = Math.Max (1, ev.EventTime - down.EventTime) / 1000f;
					// Every release after a move flings here, at the average speed since the down;
					// Android flings only past a minimum velocity.
					handled = listener.OnFling (down, ev, (ev.GetX () - down.GetX ()) / seconds, (ev.GetY () - down.GetY ()) / seconds);
				}
				down = null;
				return handled;
			}
			case MotionEventActions.Cancel:
				down = null;
				return false;
			}
			return false;
		}

		[Register ("android/view/GestureDetector$OnGestureListener", DoNotGenerateAcw = true)]
		public partial interface IOnGestureListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnDown (MotionEvent e);

			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

			void OnLongPress (MotionEvent e);

			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

			void OnShowPress (MotionEvent e);

			bool OnSingleTapUp (MotionEvent e);
		}

		[Register ("android/view/GestureDetector$OnDoubleTapListener", DoNotGenerateAcw = true)]
		public partial interface IOnDoubleTapListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnDoubleTap (MotionEvent e);

			bool OnDoubleTapEvent (MotionEvent e);

			bool OnSingleTapConfirmed (MotionEvent e);
		}

		[Register ("android/view/GestureDetector$SimpleOnGestureListener", DoNotGenerateAcw = true)]
		public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
		{
			public SimpleOnGestureListener ()
			{
			}

			protected SimpleOnGestureListener (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual bool OnDown (MotionEvent e) => false;

			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

			public virtual void OnLongPress (MotionEvent e)
			{
			}

			public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

			public virtual void OnShowPress (MotionEvent e)
			{
			}

			public virtual bool OnSingleTapUp (MotionEvent e) => false;

			public virtual bool OnDoubleTap (MotionEvent e) => false;

			public virtual bool OnDoubleTapEvent (MotionEvent e) => false;

			public virtual bool OnSingleTapConfirmed (MotionEvent e) => false;
		}
	}

	/// <summary>Pinch zoom; with the device's single pointer no pinch starts.</summary>
	[Register ("android/view/ScaleGestureDetector", DoNotGenerateAcw = true)]
	public partial class ScaleGestureDetector : Java.Lang.Object
	{
		readonly IOnScaleGestureListener listener;

		public ScaleGestureDetector (Context context, IOnScaleGestureListener listener) => this.listener = listener;

		public bool IsInProgress => false;

		public float ScaleFactor => 1f;

		public float FocusX { get; private set; }

		public float FocusY { get; private set; }

		public float CurrentSpan => 0f;

		public float PreviousSpan => 0f;

		public bool OnTouchEvent (MotionEvent e)
		{
			FocusX = e.GetX ();
			FocusY = e.GetY ();
			return true;
		}

		[Register ("android/view/ScaleGestureDetector$OnScaleGestureListener", DoNotGenerateAcw = true)]
		public partial interface IOnScaleGestureListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			bool OnScale (ScaleGestureDetector detector);

			bool OnScaleBegin (ScaleGestureDetector detector);

			void OnScaleEnd (ScaleGestureDetector detector);
		}

		[Register ("android/view/ScaleGestureDetector$SimpleOnScaleGestureListener", DoNotGenerateAcw = true)]
		public partial class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
		{
			public virtual bool OnScale (ScaleGestureDetector detector) => false;

			public virtual bool OnScaleBegin (ScaleGestureDetector detector) => true;

			public virtual void OnScaleEnd (ScaleGestureDetector detector)
			{
			}
		}
	}
}
