namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    /// <summary>
    /// Page view for the AR parcel sizer; it derives from TorvarelViewType directly, so name and
    /// tags are all set here.
    /// </summary>
    public class TorvarelViewTypeArParcelSizer : TorvarelViewType
    {
        public override string PageApplicationName => "ParcelSizer";

        public override string PageApplicationStep => "ParcelSizer";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.SendAnItemPage;

        /// <summary>
        /// The tag list is fixed and does not include any base tags.
        /// </summary>
        public override string[] Tags => new[]
        {
            "ParcelSizer"
        };
    }
}
