/*
 * Defines the analytics view types for the services-near-you screens: a postcode result page, its
 * error dialog, a filters page and two dialogs shown when location services are off, one for the
 * device and one for the app. Each type adds one page-specific tag to the shared base tags, names
 * its step and template, and builds its button events once in the constructor, passing itself as
 * the owning view. The filters page also turns a filter model into a complex event carrying two
 * comma-joined strings, one for selected and one for unselected filter options.
 */
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.ServicesNearYou;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
    /// <summary>
    /// Services Near You Postcode Result for the <see cref="TorvarelTemplateType.PostcodeResultPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeServicesNearYouPostcodeResult : TorvarelViewTypeServicesNearYouBase
    {
        /// <summary>
        /// Evaluated on every read, so each access returns a new array with the base tags first and
        /// "PostcodeResult" last.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] { "PostcodeResult" }).ToArray();
        public override string PageApplicationStep => "PostcodeResult";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.PostcodeResultPage;
    }

    /// <summary>
    /// Services Near You Postcode Result Error for the <see cref="TorvarelTemplateType.PostcodeResultErrorPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeServicesNearYouPostcodeResultErrorDialog : TorvarelViewTypeServicesNearYouBase
    {
        /// <summary>
        /// Same pattern as the result page, with "PostcodeResultError" appended after the base
        /// tags.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] { "PostcodeResultError" }).ToArray();
        public override string PageApplicationStep => "PostcodeResultError";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.PostcodeResultErrorPage;
        /// <summary>
        /// Get-only, so it is assigned once in the constructor and stays the same for the life of
        /// this view.
        /// </summary>
        public TorvarelEventType OkEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeServicesNearYouPostcodeResultErrorDialog"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeServicesNearYouPostcodeResultErrorDialog() : base()
        {
            // The event name "Ok" is what this dialog's tap is reported under; the trigger type
            // and last argument are left null.
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok", null, null);
        }
    }

    /// <summary>
    /// Services Near You Postcode Filters for the <see cref="TorvarelTemplateType.MoreCtaPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeServicesNearYouFilters : TorvarelViewTypeServicesNearYouBase
    {
        /// <summary>
        /// The tag and step both read "MoreCTA", matching the MoreCtaPage template rather than the
        /// class name.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] { "MoreCTA" }).ToArray();
        public override string PageApplicationStep => "MoreCTA";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.MoreCtaPage;

        /// <summary>
        /// Both events are get-only and are built in the constructor below.
        /// </summary>
        public TorvarelEventType ApplyEvent { get; } 
        public TorvarelEventType ClearEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeServicesNearYouFilters"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeServicesNearYouFilters() : base()
        {
            // The Apply and Clear taps get separate events so the two buttons can be told apart.
            ApplyEvent = TorvarelEventType.BuildEvent(this, "Apply", null, null);
            ClearEvent = TorvarelEventType.BuildEvent(this, "Clear", null, null);
        }

        /// <summary>
        /// Filters choice (both selected and not selected) for the <see cref="TorvarelTemplateType.MoreCtaPage"/> Torvarel View.
        /// </summary>
        public TorvarelComplexEventType FiltersEvent(ServicesNearYouFilterModel filterModel)
        {
            // locationType holds one value, so at most one of the six labels lands in the selected
            // list and the rest go unselected; a value matching none of the six leaves all six
            // unselected.
            List<string> selectedLocationTypes = new();
            List<string> unselectedLocationTypes = new();

            (filterModel.locationType == Enums.ServicesNearYouLocationType.Postbox ? selectedLocationTypes : unselectedLocationTypes).Add("Postbox");
            (filterModel.locationType == Enums.ServicesNearYouLocationType.PriorityPostbox ? selectedLocationTypes : unselectedLocationTypes).Add("Priority Postbox");
            (filterModel.locationType == Enums.ServicesNearYouLocationType.ParcelPostboxOrLocker ? selectedLocationTypes : unselectedLocationTypes).Add("Parcel Postbox");
            (filterModel.locationType == Enums.ServicesNearYouLocationType.Parcelshop ? selectedLocationTypes : unselectedLocationTypes).Add("Parcelshop");
            (filterModel.locationType == Enums.ServicesNearYouLocationType.DeliveryOffice ? selectedLocationTypes : unselectedLocationTypes).Add("Delivery Office");
            (filterModel.locationType == Enums.ServicesNearYouLocationType.Valrifen ? selectedLocationTypes : unselectedLocationTypes).Add("Valrifen");

            // The opening-time flags are independent, so any number of the five labels, from none
            // to all, can be selected.
            List<string> selectedOpeningTimes = new();
            List<string> unselectedOpeningTimes = new();

            (filterModel.isOpenNow ? selectedOpeningTimes : unselectedOpeningTimes).Add("Open now");
            (filterModel.isBefore9Am ? selectedOpeningTimes : unselectedOpeningTimes).Add("Before 9am");
            (filterModel.isAfter6pm ? selectedOpeningTimes : unselectedOpeningTimes).Add("After 6pm");
            (filterModel.isSaturdays ? selectedOpeningTimes : unselectedOpeningTimes).Add("Saturdays");
            (filterModel.isSundays ? selectedOpeningTimes : unselectedOpeningTimes).Add("Sundays");

            // Four independent collection-time flags, split the same way as opening times.
            List<string> selectedCollectionTimes = new();
            List<string> unselectedCollectionTimes = new();

            (filterModel.isStillCollectingToday ? selectedCollectionTimes : unselectedCollectionTimes).Add("Collecting today");
            (filterModel.isCollectingWithing60Minutes ? selectedCollectionTimes : unselectedCollectionTimes).Add("Collecting within 60 minutes");
            (filterModel.isCollectingTodayAfter5pm ? selectedCollectionTimes : unselectedCollectionTimes).Add("Collecting after 5pm");
            (filterModel.isCollectingOnSaturdays ? selectedCollectionTimes : unselectedCollectionTimes).Add("Collecting on Saturdays");

            // Three delivery office facility flags; every label goes into exactly one of the pair
            // of lists.
            List<string> selectedDeliveryOfficeFacilities = new();
            List<string> unSelectedDeliveryOfficeFacilities = new();

            (filterModel.isOnSiteCarParking ? selectedDeliveryOfficeFacilities : unSelectedDeliveryOfficeFacilities).Add("Onsite parking");
            (filterModel.isDisabledAccess ? selectedDeliveryOfficeFacilities : unSelectedDeliveryOfficeFacilities).Add("Disabled access");
            (filterModel.isLocalCollect ? selectedDeliveryOfficeFacilities : unSelectedDeliveryOfficeFacilities).Add("Local collect");

            // Four post office facility flags. Across all groups there are 22 labels, and the
            // selected and unselected counts always add up to 22.
            List<string> selectedPostOfficeFacilities = new();
            List<string> unSelectedPostOfficeFacilities = new();

            (filterModel.isValrifenExpress ? selectedPostOfficeFacilities : unSelectedPostOfficeFacilities).Add("Valrifen Express");
            (filterModel.isClickAndDrop ? selectedPostOfficeFacilities : unSelectedPostOfficeFacilities).Add("Click & Drop");
            (filterModel.isDropAndGo ? selectedPostOfficeFacilities : unSelectedPostOfficeFacilities).Add("Drop & Go");
            (filterModel.isCollectibles ? selectedPostOfficeFacilities : unSelectedPostOfficeFacilities).Add("Collectibles");

            // Each label is prefixed with its group name and the groups are joined in a fixed
            // order: location, opening, collection, delivery office, post office, with a bare
            // comma between entries. For example, locationType Postbox with only isOpenNow set
            // gives selectedFilters "Location types: Postbox,Opening times: Open now", and the
            // other 20 labels go to unselectedFilters. With nothing selected, string.Join yields
            // an empty string.
            return TorvarelComplexEventType.BuildComplexEvent(this, new Dictionary<string, object>
            {
                { "selectedFilters", string.Join(",", selectedLocationTypes.Select(x => $"Location types: {x}").Concat(selectedOpeningTimes.Select(x => $"Opening times: {x}")).Concat(selectedCollectionTimes.Select(x => $"Collection times: {x}")).Concat(selectedDeliveryOfficeFacilities.Select(x => $"Delivery Office facilities: {x}")).Concat(selectedPostOfficeFacilities.Select(x => $"Post Office facilities: {x}"))) ?? ""},
                { "unselectedFilters", string.Join(",", unselectedLocationTypes.Select(x => $"Location types: {x}").Concat(unselectedOpeningTimes.Select(x => $"Opening times: {x}")).Concat(unselectedCollectionTimes.Select(x => $"Collection times: {x}")).Concat(unSelectedDeliveryOfficeFacilities.Select(x => $"Delivery Office facilities: {x}")).Concat(unSelectedPostOfficeFacilities.Select(x => $"Post Office facilities: {x}"))) ?? ""},
            });
        }
    }

    /// <summary>
    /// Services Near You Location Services Disabled dialog
    /// </summary>
    public class TorvarelViewTypeServicesNearYouLocationServicesDisabledDeviceDialog : TorvarelViewTypeServicesNearYouBase
    {
        /// <summary>
        /// Appends "LocationServicesDisabledDevice" to the base tags, distinguishing this dialog
        /// from the app-level one below.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] { "LocationServicesDisabledDevice" }).ToArray();
        public override string PageApplicationStep => "LocationServicesDisabledDevice";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LocationServicesDisabledDevicePage;
        /// <summary>
        /// Named OkEventType, unlike OkEvent on the postcode error dialog, though both carry the
        /// event name "Ok".
        /// </summary>
        public TorvarelEventType OkEventType { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeServicesNearYouLocationServicesDisabledDeviceDialog"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeServicesNearYouLocationServicesDisabledDeviceDialog() : base()
        {
            // Built once here with no trigger type, like the other plain button events.
            OkEventType = TorvarelEventType.BuildEvent(this, "Ok", null, null);
        }

    }

    /// <summary>
    /// Services Near You Location Services Disabled dialog
    /// </summary>
    public class TorvarelViewTypeServicesNearYouLocationServicesDisabledAppDialog : TorvarelViewTypeServicesNearYouBase
    {
        /// <summary>
        /// Appends "LocationServicesDisabledApp", so analytics can separate the app-level case from
        /// the device-level dialog.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] { "LocationServicesDisabledApp" }).ToArray();
        public override string PageApplicationStep => "LocationServicesDisabledApp";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LocationServicesDisabledAppPage;
        /// <summary>
        /// Enable and Cancel are the two taps this dialog reports.
        /// </summary>
        public TorvarelEventType EnableEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeServicesNearYouLocationServicesDisabledAppDialog"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeServicesNearYouLocationServicesDisabledAppDialog() : base()
        {
            // Both events are built against this view in the constructor, so they exist before any
            // tap is reported.
            EnableEvent = TorvarelEventType.BuildEvent(this, "Enable", null, null);
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel", null, null);
        }

    }
}
