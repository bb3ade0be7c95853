/*
 * A view type that sets application name, template and step all to null.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeFireBase : TorvarelViewType
	{
		public override string PageApplicationName => null;

		public override TorvarelTemplateType PageTemplate => null;

		public override string PageApplicationStep => null;
	}
}
