/*
 * Gives every signup page class its application name, "Signup".
 */
using Library.SelveTor.Portable.Torvarel.Extensions;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class TorvarelViewTypeSignupBase : TorvarelViewType
	{
		public override string PageApplicationName => "Signup";
	}	
}
