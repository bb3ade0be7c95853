// Stand-in for the Android platform (Mono.Android): Java.Util types that the bindings use.

using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Observer", DoNotGenerateAcw = true)]
	public partial interface IObserver : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Register ("update", "(Ljava/util/Observable;Ljava/lang/Object;)V", "")]
		void Update (Observable o, Java.Lang.Object arg);
	}

	[Register ("java/util/Observable", DoNotGenerateAcw = true)]
	public partial class Observable : Java.Lang.Object
	{
		protected Observable (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
