// Stand-in for the Android platform (Mono.Android): Android.Annotation, the attributes that mark code for a platform
// version.

using System;

namespace Android.Annotation
{
	/// <summary>Marks code meant for the platform version given (an API level) and later.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Field, AllowMultiple = false)]
	public partial class TargetApiAttribute : Attribute
	{
		public TargetApiAttribute ()
		{
		}

		public int Value { get; set; }
	}
}
