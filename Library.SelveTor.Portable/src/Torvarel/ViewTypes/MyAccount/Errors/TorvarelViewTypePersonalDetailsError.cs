/*
 * Describes the personal-details error view of the account area, which exposes three ready-made
 * errors and three events. The errors are expression-bodied, so each read builds a new
 * NetworkError from the current string resources. Each build passes this view, its application
 * name, a distinct number and a category. The events are built once in the constructor.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.Errors
{
    public class TorvarelViewTypePersonalDetailsError : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "PersonalDetailsError";

        /// <summary>
        /// The third entry reuses PageApplicationStep, giving [Account, ManageAccount,
        /// PersonalDetailsError], so changing the step also changes the tag.
        /// </summary>
        public override string[] Tags => new[] {"Account", "ManageAccount", PageApplicationStep};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.PersonalDetailsPage;

        /// <summary>
        /// A field-validation error with number 11; the other two errors are system-validation
        /// errors numbered 12 and 13.
        /// </summary>
        public NetworkError ErrorEnterRequiredInformation =>
            NetworkError.BuildErrorForSpecificView(this,
                                                   PageApplicationName,
                                                   11,
                                                   StringResource.please_enter_the_required_information,
                                                   TorvarelErrorTypeCategory.FieldValidation);

        /// <summary>
        /// The message joins two resource strings with a single space, so its text follows the
        /// current values of both resources.
        /// </summary>
        public NetworkError ErrorSomethingWentWrongNoInternetConnection =>
            NetworkError.BuildErrorForSpecificView(this,
                                                   PageApplicationName,
                                                   12,
                                                   $"{StringResource.oops} {StringResource.something_went_wrong_please_check_}",
                                                   TorvarelErrorTypeCategory.SystemValidation);

        public NetworkError ErrorSomethingWentWrong =>
            NetworkError.BuildErrorForSpecificView(this,
                                                   PageApplicationName,
                                                   13,
                                                   $"{StringResource.oops} {StringResource.something_went_wrong_}",
                                                   TorvarelErrorTypeCategory.SystemValidation);

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelEventType TryAgainInternetConnectionDroppedEvent { get; }

        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypePersonalDetailsError()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgainUnknownError");
            TryAgainInternetConnectionDroppedEvent = TorvarelEventType.BuildEvent(this, "TryAgainInternetConnectionDropped");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
