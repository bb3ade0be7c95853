/*
 * An empty base for guest views, plus a terms-and-conditions overlay view. The overlay reports
 * IsGuestPage as false and uses an application name without the Guest| prefix, unlike the other
 * views built on this base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypeAnonBase : TorvarelViewType
    {
        protected TorvarelViewTypeAnonBase()
            : base()
        {
        }
    }

    public class TorvarelViewTypeAnonTermsAndConditions : TorvarelViewTypeAnonBase
    {
        public override string[] Tags => new string[] { "GuestT&CsOverlay" };

        public override bool IsGuestPage => false;

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string PageApplicationName => "Login_Registration";

        public override string PageApplicationStep => "GuestT&CsOverlay";

        public TorvarelViewTypeAnonTermsAndConditions()
            : base()
        {
        }
    }
}
