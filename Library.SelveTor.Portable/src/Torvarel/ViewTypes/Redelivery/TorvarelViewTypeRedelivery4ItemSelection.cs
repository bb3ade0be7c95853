/*
 * Describes a redelivery step on the search template whose step and last tag are "ItemDetails",
 * not the word in the class name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedelivery4ItemSelection : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "ItemDetails";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "ItemDetails"
        };
    }
}
