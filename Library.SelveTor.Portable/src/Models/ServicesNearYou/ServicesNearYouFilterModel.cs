/*
 * Holds the filters chosen for a services-near-you search: one location type plus yes/no flags for
 * facilities, services, opening times and collection times. A new instance has every flag false
 * and the location type Unselected, which HasFilter treats as no filter at all. The copy
 * constructor and Equals cover the same members, so a copy compares equal to its source until one
 * of them changes a field. Adding a flag needs matching changes in the copy constructor, Equals
 * and HasFilter, or copies, comparisons and the filter check will ignore it.
 */
using System;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models.ServicesNearYou
{
    public class ServicesNearYouFilterModel : IEquatable<ServicesNearYouFilterModel>
    {
        /// <summary>
        /// These constants belong to the type, not to an instance, so they are not part of the
        /// filter state that the copy constructor, Equals and HasFilter work on.
        /// </summary>
        public const string ParcelPostboxType = "PPB";
        public const string PostboxType = "PB";
        public const string PostOfficeType = "PO";
        public const string DeliveryOfficeType = "DO";
        public const string PriorityPostboxType = "PP";

        public const string FacilityCarParking = "carParking";
        public const string FacilityDisabledAccess = "disabledAccess";
        public const string FacilityLabelPrintingService = "printingService";
        public const string FacilityLocalCollect = "localCollect";

        public const string ServiceClickAndDrop = "Click & Drop";
        public const string ServiceValrifenExpress = "Valrifen Express Services";
        public const string ServiceDropAndGo = "Drop & Go";
        public const string ServiceCollectibles = "Collectibles";

        /// <summary>
        /// Every flag starts false, so a new instance reports no filter until a caller sets one.
        /// </summary>
        public bool isOnSiteCarParking = false;
        public bool isDisabledAccess = false;
        public bool isLabelPrintingService = false;
        public bool isLocalCollect = false;
        public bool isClickAndDrop = false;
        public bool isValrifenExpress = false;
        public bool isDropAndGo = false;
        public bool isCollectibles = false;
        public bool isOpenNow = false;
        public bool isBefore9Am = false;
        public bool isAfter6pm = false;
        public bool isSaturdays = false;
        public bool isSundays = false;
        public bool isStillCollectingToday = false;
        public bool isCollectingWithing60Minutes = false;
        public bool isCollectingTodayAfter5pm = false;
        public bool isCollectingOnSaturdays = false;
        public bool isCollectingOnSundays = false;
        /// <summary>
        /// Unselected means no location type has been chosen; any other value alone is enough for
        /// HasFilter to return true.
        /// </summary>
        public ServicesNearYouLocationType locationType = ServicesNearYouLocationType.Unselected;

        /// <summary>
        /// Leaves all defaults in place, giving an instance with no filter.
        /// </summary>
        public ServicesNearYouFilterModel() { }

        /// <summary>
        /// Copies the location type and all 18 flags; as these are all value types, later edits to
        /// either instance leave the other unchanged. other must not be null, since its fields are
        /// read directly.
        /// </summary>
        public ServicesNearYouFilterModel(ServicesNearYouFilterModel other)
        {
            this.locationType = other.locationType;
            this.isOnSiteCarParking = other.isOnSiteCarParking;
            this.isDisabledAccess = other.isDisabledAccess;
            this.isLabelPrintingService = other.isLabelPrintingService;
            this.isLocalCollect = other.isLocalCollect;
            this.isClickAndDrop = other.isClickAndDrop;
            this.isValrifenExpress = other.isValrifenExpress;
            this.isDropAndGo = other.isDropAndGo;
            this.isCollectibles = other.isCollectibles;
            this.isOpenNow = other.isOpenNow;
            this.isBefore9Am = other.isBefore9Am;
            this.isAfter6pm = other.isAfter6pm;
            this.isSaturdays = other.isSaturdays;
            this.isSundays = other.isSundays;
            this.isStillCollectingToday = other.isStillCollectingToday;
            this.isCollectingWithing60Minutes = other.isCollectingWithing60Minutes;
            this.isCollectingTodayAfter5pm = other.isCollectingTodayAfter5pm;
            this.isCollectingOnSaturdays = other.isCollectingOnSaturdays;
            this.isCollectingOnSundays = other.isCollectingOnSundays;
        }

        /// <summary>
        /// Field-by-field equality over the same 19 members the copy constructor copies; other must
        /// not be null.
        /// </summary>
        public bool Equals(ServicesNearYouFilterModel other)
        {
            return this.locationType == other.locationType &&
                   this.isOnSiteCarParking == other.isOnSiteCarParking &&
                   this.isDisabledAccess == other.isDisabledAccess &&
                   this.isLabelPrintingService == other.isLabelPrintingService &&
                   this.isLocalCollect == other.isLocalCollect &&
                   this.isClickAndDrop == other.isClickAndDrop &&
                   this.isValrifenExpress == other.isValrifenExpress &&
                   this.isDropAndGo == other.isDropAndGo &&
                   this.isCollectibles == other.isCollectibles &&
                   this.isOpenNow == other.isOpenNow &&
                   this.isBefore9Am == other.isBefore9Am &&
                   this.isAfter6pm == other.isAfter6pm &&
                   this.isSaturdays == other.isSaturdays &&
                   this.isSundays == other.isSundays &&
                   this.isStillCollectingToday == other.isStillCollectingToday &&
                   this.isCollectingWithing60Minutes == other.isCollectingWithing60Minutes &&
                   this.isCollectingTodayAfter5pm == other.isCollectingTodayAfter5pm &&
                   this.isCollectingOnSaturdays == other.isCollectingOnSaturdays &&
                   this.isCollectingOnSundays == other.isCollectingOnSundays;
        }

        //this function checks whether any filters were selected
        public bool HasFilter()
        {
            // Checked apart from the flags because it is an enum, not a bool, so any chosen
            // location type returns true before the flags are looked at.
            if (locationType != ServicesNearYouLocationType.Unselected) return true;

            // Each of the 18 flags appears once here; a single true flag, such as only isSundays,
            // returns true, while a default instance falls through to false.
            if (isOnSiteCarParking || isDisabledAccess || isLabelPrintingService
                || isLocalCollect || isClickAndDrop || isValrifenExpress || isDropAndGo 
                || isCollectibles || isOpenNow || isBefore9Am || isAfter6pm || isSaturdays 
                || isSundays || isCollectingOnSaturdays || isCollectingOnSundays || isStillCollectingToday 
                || isCollectingTodayAfter5pm || isCollectingWithing60Minutes)
            {
                return true;
            }

            return false;
        }
    }
}
