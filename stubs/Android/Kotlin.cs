// Stand-in for the Android platform: the Kotlin standard library binding (Kotlin.*) that Kotlin SDK bindings use.

using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin.Coroutines
{
	[Register ("kotlin/coroutines/Continuation", DoNotGenerateAcw = true)]
	public partial interface IContinuation : IJavaObject, IJavaPeerable
	{
	}
}

namespace Kotlin.Jvm.Functions
{
	[Register ("kotlin/jvm/functions/Function0", DoNotGenerateAcw = true)]
	public partial interface IFunction0 : IJavaObject, IJavaPeerable
	{
	}
}

namespace Kotlin.Jvm.Internal
{
	[Register ("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
	public sealed partial class DefaultConstructorMarker : Java.Lang.Object
	{
		internal DefaultConstructorMarker (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
