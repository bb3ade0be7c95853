/*
 * Describes the manage-account hub, an options page with seven events named after the account
 * areas. All of them are built in the constructor and stay fixed for the view's lifetime.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    /// <summary>
    /// Manage account hub; it derives from TorvarelViewType, so its name is "Account", not the
    /// "ManageAccount" of the account base.
    /// </summary>
    public class TorvarelViewTypeManageAccount : TorvarelViewType
    {
        public override string PageApplicationName => "Account";

        public override string PageApplicationStep => "ManageAccount";

        /// <summary>
        /// No step is appended here. The step is also "ManageAccount", so the tags are just the two
        /// names.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType PersonalDetailsEvent { get; }

        public TorvarelEventType PasswordEvent { get; }

        public TorvarelEventType AddressEvent { get; }

        public TorvarelEventType AddressAndDeliveryPreferencesEvent { get; }

        public TorvarelEventType ContactNumbersEvent { get; }

        public TorvarelEventType MarketingPreferencesEvent { get; }

        public TorvarelEventType DeleteAccountEvent { get; }

        /// <summary>
        /// Event names are plain strings passed to BuildEvent and are separate from the steps of
        /// the account pages. For example, this view uses "Password", while the password page's
        /// step is "ChangePassword".
        /// </summary>
        public TorvarelViewTypeManageAccount()
        {
            PersonalDetailsEvent = TorvarelEventType.BuildEvent(this, "PersonalDetails");
            PasswordEvent = TorvarelEventType.BuildEvent(this, "Password");
            AddressEvent = TorvarelEventType.BuildEvent(this, "Address");
            AddressAndDeliveryPreferencesEvent =
                TorvarelEventType.BuildEvent(this, "AddressAndDeliveryPreferences");
            ContactNumbersEvent = TorvarelEventType.BuildEvent(this, "ContactNumbers");
            MarketingPreferencesEvent =
                TorvarelEventType.BuildEvent(this, "MarketingPreferences");
            DeleteAccountEvent = TorvarelEventType.BuildEvent(this, "DeleteAccount");
        }
    }
}
