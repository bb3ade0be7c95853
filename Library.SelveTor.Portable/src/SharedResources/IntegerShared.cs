/*
 * Holds compile-time integer constants shared across the portable library: input length limits,
 * consumer collection item, extension and timing limits, platform timer values, token lifetimes
 * and two iOS-prefixed sizes.
 */
namespace Library.SelveTor.Portable.SharedResources
{
    /// <summary>
    /// Because these members are const, callers in other assemblies compile the values in, so a
    /// changed value only takes effect once those callers are rebuilt.
    /// </summary>
    public class IntegerShared
    {
        public const int GoogleAnalyticsDispacthPeriod = 30;


        public const int LocationTimerValueIos = 30;
        public const int LocationTimerValueAndroid = 30000;

        public const int MaxLengthTitle = 10;
        public const int MaxLengthBuildingFlatNumber = 6;
        public const int MaxLengthBuildingName = 34;
        public const int MaxLengthAddress = 50;
        public const int MaxLengthPostcode = 20;
        public const int MaxLengthCountryCode = 3;
        public const int MaxLengthPhoneNumber = 25;
        public const int MaxLengthEmail = 254;

        public const int ConsumerCollectionsMaxItems = 5;
        public const int ConsumerCollectionsMaxReservationExtensions = 5;


        public const int ConsumerCollectionsReservationTimePopupSeconds = 60;
        public const int ConsumerCollectionsReservationMinutes = 15;
        public const int ConsumerCollectionsInactivityMinutes = 60;

        public const int MaxLengthConsumerCollectionSenderName = 49;
        public const int MaxLengthConsumerCollectionSenderFullName = 100;

        public const int MaxLengthConsumerCollectionSafePlaceOther = 50;
        public const int MaxLengthConsumerCollectionPet = 50;

        /// <summary>
        /// This limit is separate from MaxLengthEmail, so a consumer collection email is capped at
        /// 50 characters rather than 254.
        /// </summary>
        public const int MaxLengthConsumerCollectionEmail = 50;

        public const int RefreshTokenLifeTimeDays = 365;
        public const int AccessTokenLifeTimeHours = 2;

        public const int iOSRadius = 5;
        public const int iOSBorder = 1;

    }

}
