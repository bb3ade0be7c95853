/*
 * Holds what every ServicesNearYou page shares: the application name and a one-item BaseTags array
 * that is built anew on each read.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	public abstract class TorvarelViewTypeServicesNearYouBase : TorvarelViewType
	{
		// Base app
		public override string PageApplicationName => "ServicesNearYou";
		protected string[] BaseTags => new[] { "ServicesNearYou" };
	}
}
