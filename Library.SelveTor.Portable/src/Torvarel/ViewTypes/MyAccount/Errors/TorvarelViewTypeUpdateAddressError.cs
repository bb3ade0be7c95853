/*
 * Describes the edit-address error view. Its fixed tags end in AddressError rather than its step
 * name, EditAddressError. It has one field-validation error, number 18, rebuilt from the string
 * resource on each read, and three events created in the constructor.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.Errors
{
    public class TorvarelViewTypeUpdateAddressError : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "EditAddressError";

        public override string[] Tags => new[] {"Account", "ManageAccount", "AddressError"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressPage;

        /// <summary>
        /// Passes the inherited PageApplicationName, which this class does not set, together with
        /// this view when building the error.
        /// </summary>
        public NetworkError ErrorEnterAtleastOne =>
            NetworkError.BuildErrorForSpecificView(this,
                                                   PageApplicationName,
                                                   18,
                                                   StringResource.please_enter_at_least_one,
                                                   TorvarelErrorTypeCategory.FieldValidation);

        public TorvarelEventType EditReceiverAddressEvent { get; }

        public TorvarelEventType ConfirmationEvent { get; }
        
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeUpdateAddressError()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
            ConfirmationEvent = TorvarelEventType.BuildEvent(this, "Confirmation");
            EditReceiverAddressEvent = TorvarelEventType.BuildEvent(this, "EditReceiverAddress");
        }
    }
}
