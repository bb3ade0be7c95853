/*
 * Supplies "ManageAccount" as the page name for every account view that derives from it.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public abstract class TorvarelViewTypeMyAccountBase : TorvarelViewType
    {
        public override string PageApplicationName => "ManageAccount";
    }
}
