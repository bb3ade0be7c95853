/*
 * Supplies the delivery-preferences view types with the ManageAccount application name and the
 * base tags. Each read of BaseTags returns a new array.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public abstract class TorvarelViewTypeDeliveryPreferencesBase : TorvarelViewType
    {
        protected string[] BaseTags => new[] {"Account", "ManageAccount", "Address&DeliveryPreferences"};
        public override string PageApplicationName => "ManageAccount";
    }
}
