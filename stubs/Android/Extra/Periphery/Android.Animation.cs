// Stand-in for the Android platform (Mono.Android): Android.Animation. Nothing is drawn on this device, so an animator
// completes as soon as it starts: Start tells the listeners it started, sets the end value (on the target's property
// for an ObjectAnimator) and tells them it ended.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.Animation
{
	/// <summary>Computes the value between a start and an end value.</summary>
	[Register ("android/animation/TypeEvaluator", DoNotGenerateAcw = true)]
	public partial interface ITypeEvaluator : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
	}

	public enum ValueAnimatorRepeatMode
	{
		Restart = 1,
		Reverse = 2,
	}

	[Register ("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract partial class Animator : Java.Lang.Object
	{
		bool running;

		protected Animator ()
		{
		}

		protected Animator (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public event EventHandler AnimationStart;

		public event EventHandler AnimationEnd;

		public virtual bool IsRunning => running;

		public abstract long Duration { get; }

		public abstract Animator SetDuration (long duration);

		public virtual void SetInterpolator (Android.Views.ITimeInterpolator value)
		{
		}

		public virtual void SetTarget (Java.Lang.Object target)
		{
		}

		/// <summary>Runs the whole animation at once: start, end value, end.</summary>
		public virtual void Start ()
		{
			running = true;
			AnimationStart?.Invoke (this, EventArgs.Empty);
			try {
				Complete ();
			} finally {
				running = false;
			}
			AnimationEnd?.Invoke (this, EventArgs.Empty);
		}

		/// <summary>Brings the animation to its end value.</summary>
		private protected abstract void Complete ();
	}

	/// <summary>Plays a set of animations; here each one completes in turn.</summary>
	[Register ("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
	public sealed partial class AnimatorSet : Animator
	{
		readonly List<Animator> children = new List<Animator> ();
		long duration = -1;

		public AnimatorSet ()
		{
		}

		public void PlayTogether (params Animator [] items)
		{
			if (items != null)
				children.AddRange (items.Where (a => a != null));
		}

		public override long Duration => duration;

		public override AnimatorSet SetDuration (long duration)
		{
			if (duration < 0)
				throw new Java.Lang.IllegalArgumentException ("duration must be a value of zero or greater");
			this.duration = duration;
			foreach (var child in children)
				child.SetDuration (duration);
			return this;
		}

		public override void SetInterpolator (Android.Views.ITimeInterpolator value)
		{
			foreach (var child in children)
				child.SetInterpolator (value);
		}

		private protected override void Complete ()
		{
			foreach (var child in children)
				child.Start ();
		}
	}

	/// <summary>Animates between values; its update listeners hear the end value once.</summary>
	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public partial class ValueAnimator : Animator
	{
		readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener> ();
		object [] values = new object [0];
		ITypeEvaluator evaluator;
		long duration = 300;

		public ValueAnimator ()
		{
		}

		protected ValueAnimator (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("android/animation/ValueAnimator$AnimatorUpdateListener", DoNotGenerateAcw = true)]
		public partial interface IAnimatorUpdateListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnAnimationUpdate (ValueAnimator animation);
		}

		public static ValueAnimator OfFloat (params float [] values)
		{
			var animator = new ValueAnimator ();
			animator.SetFloatValues (values);
			return animator;
		}

		public virtual void SetFloatValues (params float [] values) => this.values = (values ?? new float [0]).Cast<object> ().ToArray ();

		public virtual void SetObjectValues (params Java.Lang.Object [] values) => this.values = (values ?? new Java.Lang.Object [0]).Cast<object> ().ToArray ();

		public void SetEvaluator (ITypeEvaluator value) => evaluator = value;

		public override long Duration => duration;

		public override ValueAnimator SetDuration (long duration)
		{
			if (duration < 0)
				throw new Java.Lang.IllegalArgumentException ("Animators cannot have negative duration: " + duration);
			this.duration = duration;
			return this;
		}

		/// <summary>
		/// RepeatMode is stored but has no effect, since an animator here completes once on Start.
		/// </summary>
		public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;

		/// <summary>The animated value: a float or int (boxed) or the object value, as it was last set.</summary>
		public Java.Lang.Object AnimatedValue => CurrentValue is Java.Lang.Object o ? o : CurrentValue == null ? null : new AnimatedNumber (CurrentValue);

		internal object CurrentValue { get; private set; }

		public void AddUpdateListener (IAnimatorUpdateListener listener)
		{
			if (listener != null)
				updateListeners.Add (listener);
		}

		private protected override void Complete ()
		{
			CurrentValue = EndValue ();
			ApplyValue (CurrentValue);
			foreach (var listener in updateListeners.ToList ())
				listener.OnAnimationUpdate (this);
		}

		object EndValue ()
		{
			if (values.Length == 0)
				return null;
			var end = values [values.Length - 1];
			if (evaluator != null && values.Length > 1 && values [values.Length - 2] is Java.Lang.Object start && end is Java.Lang.Object last)
				return evaluator.Evaluate (1f, start, last);
			return end;
		}

		private protected virtual void ApplyValue (object value)
		{
		}

		/// <summary>A float or int animated value; it converts like the number it holds, so a cast reads it as on a device.</summary>
		sealed class AnimatedNumber : Java.Lang.Object, IConvertible
		{
			public AnimatedNumber (object value) => Value = (IConvertible) value;

			public IConvertible Value { get; }

			public override string ToString () => Value.ToString (System.Globalization.CultureInfo.InvariantCulture);

			TypeCode IConvertible.GetTypeCode () => Value.GetTypeCode ();
			bool IConvertible.ToBoolean (IFormatProvider provider) => Value.ToBoolean (provider);
			byte IConvertible.ToByte (IFormatProvider provider) => Value.ToByte (provider);
			char IConvertible.ToChar (IFormatProvider provider) => Value.ToChar (provider);
			DateTime IConvertible.ToDateTime (IFormatProvider provider) => Value.ToDateTime (provider);
			decimal IConvertible.ToDecimal (IFormatProvider provider) => Value.ToDecimal (provider);
			double IConvertible.ToDouble (IFormatProvider provider) => Value.ToDouble (provider);
			short IConvertible.ToInt16 (IFormatProvider provider) => Value.ToInt16 (provider);
			int IConvertible.ToInt32 (IFormatProvider provider) => Value.ToInt32 (provider);
			long IConvertible.ToInt64 (IFormatProvider provider) => Value.ToInt64 (provider);
			sbyte IConvertible.ToSByte (IFormatProvider provider) => Value.ToSByte (provider);
			float IConvertible.ToSingle (IFormatProvider provider) => Value.ToSingle (provider);
			string IConvertible.ToString (IFormatProvider provider) => Value.ToString (provider);
			object IConvertible.ToType (Type conversionType, IFormatProvider provider) => Value.ToType (conversionType, provider);
			ushort IConvertible.ToUInt16 (IFormatProvider provider) => Value.ToUInt16 (provider);
			uint IConvertible.ToUInt32 (IFormatProvider provider) => Value.ToUInt32 (provider);
			ulong IConvertible.ToUInt64 (IFormatProvider provider) => Value.ToUInt64 (provider);
		}
	}

	/// <summary>Animates a property of a target object, found by name ("translationX" sets TranslationX).</summary>
	[Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed partial class ObjectAnimator : ValueAnimator
	{
		Java.Lang.Object target;

		public ObjectAnimator ()
		{
		}

		public string PropertyName { get; set; }

		/// <summary>
		/// This is ignored here. On a device, auto-cancel ends other animators on the same target
		/// and property when this one starts.
		/// </summary>
		public void SetAutoCancel (bool cancel)
		{
		}

		public override void SetTarget (Java.Lang.Object target) => this.target = target;

		public override ObjectAnimator SetDuration (long duration)
		{
			base.SetDuration (duration);
			return this;
		}

		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float [] values)
		{
			var animator = new ObjectAnimator { PropertyName = propertyName };
			animator.SetTarget (target);
			animator.SetFloatValues (values);
			return animator;
		}

		private protected override void ApplyValue (object value)
		{
			if (target == null || string.IsNullOrEmpty (PropertyName) || value == null)
				return;
			var name = char.ToUpperInvariant (PropertyName [0]) + PropertyName.Substring (1);
			var property = target.GetType ().GetProperty (name, BindingFlags.Public | BindingFlags.Instance);
			if (property != null && property.CanWrite) {
				property.SetValue (target, Convert (value, property.PropertyType));
				return;
			}
			var setter = target.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault (m => m.Name == "Set" + name && m.GetParameters ().Length == 1);
			setter?.Invoke (target, new [] { Convert (value, setter.GetParameters () [0].ParameterType) });
		}

		static object Convert (object value, Type type)
		{
			if (type.IsInstanceOfType (value))
				return value;
			return System.Convert.ChangeType (value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
