// Stand-in for the Android platform (Mono.Android): Java.Lang.Reflect. There is no Java VM: a class's methods are those
// of the managed type it stands for, named the Java way (setSource for SetSource).

using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang.Reflect
{
	/// <summary>A Java type.</summary>
	[Register ("java/lang/reflect/Type", DoNotGenerateAcw = true)]
	public partial interface IType : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		string TypeName { get; }
	}

	/// <summary>A public method of a class.</summary>
	[Register ("java/lang/reflect/Method", DoNotGenerateAcw = true)]
	public sealed partial class Method : Java.Lang.Object
	{
		readonly MethodInfo method;

		internal Method (MethodInfo method) => this.method = method;

		/// <summary>The Java name: the managed name with its first letter in lower case.</summary>
		public string Name => char.ToLowerInvariant (method.Name [0]) + method.Name.Substring (1);

		public int ParameterCount => method.GetParameters ().Length;

		public Class [] GetParameterTypes () => method.GetParameters ().Select (p => Class.FromType (p.ParameterType)).ToArray ();

		public override string ToString () => method.ToString ();
	}
}

namespace Java.Lang
{
	public sealed partial class Class : Reflect.IType
	{
		/// <summary>The Java name of the class ("android.content.Context"), from its registration, else the managed name.</summary>
		public string TypeName {
			get {
				var register = Type?.GetCustomAttribute<RegisterAttribute> (false);
				return register != null ? register.Name.Replace ('/', '.') : Type?.FullName;
			}
		}

		/// <summary>The public methods of the class and of the classes it derives from.</summary>
		public Reflect.Method [] GetMethods ()
			=> Type == null ? new Reflect.Method [0] : Type.GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where (m => !m.IsSpecialName)
				.Select (m => new Reflect.Method (m)).ToArray ();
	}
}
