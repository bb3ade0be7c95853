/*
 * Describes the guest "More" screen for reporting: one fixed tag, the options template, and the
 * same string for application name and step. It builds no events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonMore : TorvarelViewTypeAnonBase
    {
        public override string[] Tags => new string[] { "More" };

        public override bool IsGuestPage => true;

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string PageApplicationName => "Guest|More";

        public override string PageApplicationStep => "Guest|More";

        public TorvarelViewTypeAnonMore()
            : base()
        {
        }
    }
}
