/*
 * Describes the enter-reference step in its error state. It has the same template as the plain
 * step and one field-validation error.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryTrackingReferenceError :
        TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "EnterReferenceError";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "EnterReferenceError"
        };

        /// <summary>
        /// The error is built on each read. Its text is "E0002: " followed by the localized
        /// message, and the number 16 goes with the redelivery page name.
        /// </summary>
        public NetworkError InvalidTrackingNumber =>
            NetworkError.BuildErrorForSpecificView(
                this, PageApplicationName, 16,
                "E0002: " + StringResource.please_enter_a_valid_tracking_number,
                TorvarelErrorTypeCategory.FieldValidation);
    }
}
