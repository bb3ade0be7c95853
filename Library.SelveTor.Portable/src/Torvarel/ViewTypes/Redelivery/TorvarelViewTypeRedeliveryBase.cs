/*
 * Shared base for the redelivery screens; it fixes PageApplicationName to "Redelivery" for every
 * subclass.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    #region TorvarelViewTypeRedeliveryBase

    public abstract class TorvarelViewTypeRedeliveryBase : TorvarelViewType
    {
        public override string PageApplicationName => "Redelivery";
    }

    #endregion TorvarelViewTypeRedeliveryBase
}
