// Stand-in for the Android platform (Mono.Android): Android.Views.Animations. Nothing is drawn, so an animation
// finishes at once when the UI loop next runs: the start is announced, the final transformation is applied
// (ApplyTransformation with time 1) and the end is announced.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views.Animations
{
	[Register ("android/view/animation/Interpolator", DoNotGenerateAcw = true)]
	public partial interface IInterpolator : ITimeInterpolator
	{
	}

	[Register ("android/view/animation/BaseInterpolator", DoNotGenerateAcw = true)]
	public abstract partial class BaseInterpolator : Java.Lang.Object, IInterpolator
	{
		public abstract float GetInterpolation (float input);
	}

	[Register ("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
	public partial class LinearInterpolator : BaseInterpolator
	{
		public LinearInterpolator ()
		{
		}

		public override float GetInterpolation (float input) => input;
	}

	[Register ("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
	public partial class DecelerateInterpolator : BaseInterpolator
	{
		readonly float factor;

		public DecelerateInterpolator ()
			: this (1f)
		{
		}

		public DecelerateInterpolator (float factor) => this.factor = factor;

		public override float GetInterpolation (float input) => factor == 1f ? 1f - (1f - input) * (1f - input) : (float) (1.0 - Math.Pow (1.0 - input, 2 * factor));
	}

	public enum RepeatMode
	{
		Restart = 1,
		Reverse = 2,
	}

	public enum Dimension
	{
		Absolute = 0,
		RelativeToSelf = 1,
		RelativeToParent = 2,
	}

	/// <summary>What an animation does to a view at one moment: an alpha and a matrix.</summary>
	[Register ("android/view/animation/Transformation", DoNotGenerateAcw = true)]
	public partial class Transformation : Java.Lang.Object
	{
		public Transformation ()
		{
		}

		public float Alpha { get; set; } = 1f;

		public Matrix Matrix { get; } = new Matrix ();

		public void Clear ()
		{
			Alpha = 1f;
			Matrix.Reset ();
		}
	}

	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract partial class Animation : Java.Lang.Object
	{
		IAnimationListener listener;
		bool cancelled;
		bool running;

		protected Animation ()
		{
		}

		protected Animation (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public long Duration { get; set; }

		public long StartOffset { get; set; }

		public bool FillAfter { get; set; }

		public bool FillBefore { get; set; } = true;

		public bool FillEnabled { get; set; }

		public int RepeatCount { get; set; }

		public RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;

		public IInterpolator Interpolator { get; set; }

		/// <summary>
		/// The resource id is ignored here and a linear interpolator set; Android loads the
		/// interpolator that resID names.
		/// </summary>
		public void SetInterpolator (Context context, int resID) => Interpolator = new LinearInterpolator ();

		public bool HasStarted { get; private set; }

		public bool HasEnded { get; private set; }

		public bool IsInitialized { get; private set; }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

		public void SetAnimationListener (IAnimationListener listener) => this.listener = listener;

		public virtual void Initialize (int width, int height, int parentWidth, int parentHeight) => IsInitialized = true;

		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t)
		{
		}

		public virtual bool WillChangeBounds () => true;

		public virtual bool WillChangeTransformationMatrix () => true;

		/// <summary>
		/// Only clears HasStarted and runs nothing here; Android sets a start time so the animation
		/// plays.
		/// </summary>
		public void Start () => HasStarted = false;

		public void StartNow () => HasStarted = false;

		public void Reset ()
		{
			HasStarted = false;
			HasEnded = false;
			cancelled = false;
		}

		public void Cancel ()
		{
			if (running && !HasEnded) {
				cancelled = true;
				HasEnded = true;
				listener?.OnAnimationEnd (this);
				AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
			}
		}

		/// <summary>Runs the whole animation on the view when the UI loop next runs.</summary>
		internal void RunOn (View view)
		{
			Reset ();
			running = true;
			UiLoop.Post (() => {
				if (cancelled)
					return;
				var parent = view.Parent as View;
				Initialize (view.Width, view.Height, parent?.Width ?? 0, parent?.Height ?? 0);
				HasStarted = true;
				listener?.OnAnimationStart (this);
				AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
				if (cancelled)
					return;
				var t = new Transformation ();
				ApplyTransformation (Interpolator?.GetInterpolation (1f) ?? 1f, t);
				if (cancelled)
					return;
				HasEnded = true;
				running = false;
				listener?.OnAnimationEnd (this);
				AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
			});
		}

		[Register ("android/view/animation/Animation$AnimationListener", DoNotGenerateAcw = true)]
		public partial interface IAnimationListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnAnimationEnd (Animation animation);

			void OnAnimationRepeat (Animation animation);

			void OnAnimationStart (Animation animation);
		}

		public class AnimationStartEventArgs : EventArgs
		{
			public AnimationStartEventArgs (Animation animation) => Animation = animation;

			public Animation Animation { get; }
		}

		public class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs (Animation animation) => Animation = animation;

			public Animation Animation { get; }
		}

		public class AnimationRepeatEventArgs : EventArgs
		{
			public AnimationRepeatEventArgs (Animation animation) => Animation = animation;

			public Animation Animation { get; }
		}
	}

	[Register ("android/view/animation/TranslateAnimation", DoNotGenerateAcw = true)]
	public partial class TranslateAnimation : Animation
	{
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
		{
			FromXDelta = fromXDelta;
			ToXDelta = toXDelta;
			FromYDelta = fromYDelta;
			ToYDelta = toYDelta;
		}

		/// <summary>
		/// Dimension types are dropped here, so relative values count as pixels; Android scales
		/// them by the view's or parent's size.
		/// </summary>
		public TranslateAnimation (Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
			: this (fromXValue, toXValue, fromYValue, toYValue)
		{
		}

		protected TranslateAnimation (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public float FromXDelta { get; }

		public float ToXDelta { get; }

		public float FromYDelta { get; }

		public float ToYDelta { get; }

		protected override void ApplyTransformation (float interpolatedTime, Transformation t) =>
			t.Matrix.SetTranslate (FromXDelta + (ToXDelta - FromXDelta) * interpolatedTime, FromYDelta + (ToYDelta - FromYDelta) * interpolatedTime);
	}

	[Register ("android/view/animation/AlphaAnimation", DoNotGenerateAcw = true)]
	public partial class AlphaAnimation : Animation
	{
		public AlphaAnimation (float fromAlpha, float toAlpha)
		{
			FromAlpha = fromAlpha;
			ToAlpha = toAlpha;
		}

		public float FromAlpha { get; }

		public float ToAlpha { get; }

		protected override void ApplyTransformation (float interpolatedTime, Transformation t) => t.Alpha = FromAlpha + (ToAlpha - FromAlpha) * interpolatedTime;
	}

	[Register ("android/view/animation/AnimationSet", DoNotGenerateAcw = true)]
	public partial class AnimationSet : Animation
	{
		readonly List<Animation> animations = new List<Animation> ();

		public AnimationSet (bool shareInterpolator)
		{
		}

		public IList<Animation> Animations => animations;

		public void AddAnimation (Animation a) => animations.Add (a);

		public override void Initialize (int width, int height, int parentWidth, int parentHeight)
		{
			base.Initialize (width, height, parentWidth, parentHeight);
			foreach (var animation in animations)
				animation.Initialize (width, height, parentWidth, parentHeight);
		}

		protected override void ApplyTransformation (float interpolatedTime, Transformation t)
		{
			foreach (var animation in animations)
				animation.ApplyTransformationInternal (interpolatedTime, t);
		}
	}

	public abstract partial class Animation
	{
		internal void ApplyTransformationInternal (float interpolatedTime, Transformation t) => ApplyTransformation (interpolatedTime, t);
	}

	[Register ("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
	public partial class AnimationUtils : Java.Lang.Object
	{
		/// <summary>An animation from the app's res/anim file: alpha, translate and set elements.</summary>
		public static Animation LoadAnimation (Context context, int id)
		{
			var file = AppResources.FindFile (id);
			if (file == null)
				throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return Read (XDocument.Load (file).Root);
		}

		static Animation Read (XElement element)
		{
			float F (string name, float defaultValue)
			{
				var text = (string) element.Attribute (XName.Get (name, AppResources.AndroidNamespace));
				if (text == null)
					return defaultValue;
				// A "50%" or "50%p" value becomes 50 pixels here, where Android takes a fraction
				// of the view's or parent's size.
				text = text.TrimEnd ('%', 'p');
				return float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
			}
			Animation animation;
			switch (element.Name.LocalName) {
			case "alpha":
				animation = new AlphaAnimation (F ("fromAlpha", 1f), F ("toAlpha", 1f));
				break;
			case "translate":
				animation = new TranslateAnimation (F ("fromXDelta", 0), F ("toXDelta", 0), F ("fromYDelta", 0), F ("toYDelta", 0));
				break;
			// Any other element, scale and rotate included, is read as a set of its children here;
			// Android throws on unknown names.
			default:
				var set = new AnimationSet (true);
				foreach (var child in element.Elements ())
					set.AddAnimation (Read (child));
				animation = set;
				break;
			}
			animation.Duration = (long) F ("duration", 0);
			animation.StartOffset = (long) F ("startOffset", 0);
			var fillAfter = (string) element.Attribute (XName.Get ("fillAfter", AppResources.AndroidNamespace));
			animation.FillAfter = fillAfter == "true";
			return animation;
		}

		public static long CurrentAnimationTimeMillis () => Environment.TickCount64;
	}
}
