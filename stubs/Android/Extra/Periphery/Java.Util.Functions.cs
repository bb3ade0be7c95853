// Stand-in for the Android platform (Mono.Android): Java.Util.Functions, the functional interfaces.

using System;
using Android.Runtime;

namespace Java.Util.Functions
{
	/// <summary>An action on one value.</summary>
	[Register ("java/util/function/Consumer", DoNotGenerateAcw = true)]
	public partial interface IConsumer : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void Accept (Java.Lang.Object t);
	}
}
