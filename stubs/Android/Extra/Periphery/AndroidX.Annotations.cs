// Stand-in for the Android platform (AndroidX Annotation): AndroidX.Annotations, the attributes that mark which thread
// code must run on.

using System;

namespace AndroidX.Annotations
{
	/// <summary>Marks code that must run on the UI thread.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed partial class UiThreadAttribute : Attribute
	{
	}
}
