/*
 * Describes the redelivery landing page. It fixes the page's step and LandingPage template, builds
 * two navigation events once for each instance, and exposes fifteen errors as properties. The page
 * name comes from the shared redelivery base, so every error is keyed to "Redelivery" plus its own
 * sequence number. Callers read an error property at the moment they need that error.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    #region TorvarelViewTypeRedelivery

    public class TorvarelViewTypeRedelivery : TorvarelViewTypeRedeliveryBase
    {
        /// <summary>
        /// The step reuses the page name, so on this landing page both resolve to "Redelivery" from
        /// the base class.
        /// </summary>
        public override string PageApplicationStep => this.PageApplicationName;
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;

        /// <summary>
        /// These events are built once in the constructor and kept for the instance's lifetime. The
        /// error properties below work differently: they are evaluated on every read.
        /// </summary>
        public TorvarelEventType BookARedeliveryEvent { get; }
        public TorvarelEventType RedeliveryHistoryEvent { get; }

        /// <summary>
        /// Each event is built from this page object and a fixed event name. BuildEvent receives
        /// the name strings, not the property names, so renaming a property leaves the event name
        /// as it was.
        /// </summary>
        public TorvarelViewTypeRedelivery() : base()
        {
            this.BookARedeliveryEvent = TorvarelEventType.BuildEvent(this, "BookARedelivery");
            this.RedeliveryHistoryEvent = TorvarelEventType.BuildEvent(this, "RedeliveryHistory");
        }

        /// <summary>
        /// This property is expression-bodied, so every read calls BuildError again. Sequence 1 and
        /// sequence 10 pass ServiceMessage. The other thirteen errors pass no category and get
        /// whatever BuildError uses when none is given.
        /// </summary>
        public NetworkError ErrorNoRedeliveryHistory => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 1,
            errorType: StringResource.error_no_items_found_in_redelivery_history,
            errorCategory: TorvarelErrorTypeCategory.ServiceMessage);
        /// <summary>
        /// Sequences run from 1 to 15 on this page with no gaps or repeats, so the next free
        /// sequence is 16.
        /// </summary>
        public NetworkError ErrorRequiredDateOnCard => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 2,
            errorType: StringResource.error_please_enter_date_on_card);
        public NetworkError ErrorRequiredNameOnCard => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 3,
            errorType: StringResource.error_please_enter_name_on_card);
        public NetworkError ErrorRequiredCompanyOrBuildingName => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 4,
            errorType: StringResource.error_please_enter_company_or_building_name);
        public NetworkError ErrorRequiredStreet => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 5,
            errorType: StringResource.error_please_enter_a_street);
        public NetworkError ErrorRequiredCityOrTown => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 6,
            errorType: StringResource.error_please_enter_a_city_or_town);
        public NetworkError ErrorRequiredPostcode => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 7,
            errorType: StringResource.error_please_enter_a_postcode);
        public NetworkError ErrorInvalidPostcode => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 8,
            errorType: StringResource.error_invalid_postcode);
        public NetworkError ErrorCantRedeliverToIsleOfManOrChannelIslands => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 9,
            errorType: StringResource.error_sorry_we_cant_redeliver_to_the_isle_of_man_or_channel_islands);
        public NetworkError ErrorCantDeliverToPostcode => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 10,
            errorType: StringResource.error_the_delivery_office_holding_your_item_doesnt_deliver_to_that_postcode,
            errorCategory: TorvarelErrorTypeCategory.ServiceMessage);
        public NetworkError ErrorRequiredItemReference => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 11,
            errorType: StringResource.error_please_enter_a_valid_item_number_from_the_something_for_you_card);
        public NetworkError ErrorRequiredOnDateIChoose => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 12,
            errorType: StringResource.error_please_enter_a_date);
        public NetworkError ErrorRequiredEmailOrPhone => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 13,
            errorType: StringResource.error_please_enter_a_valid_email_address_or_phone_number);
        /// <summary>
        /// Email and phone each have their own invalid-format error (14 and 15), besides the
        /// combined required-field error at 13.
        /// </summary>
        public NetworkError ErrorInvalidEmail => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 14,
            errorType: StringResource.please_enter_a_valid_email_address);
        public NetworkError ErrorInvalidPhone => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 15,
            errorType: StringResource.error_please_enter_a_valid_phone_number);
    }

    #endregion TorvarelViewTypeRedelivery
}
