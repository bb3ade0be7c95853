namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Every filter on the services near you screen, grouped as item types, delivery types,
    /// location types, services, collection times and opening times.
    /// </summary>
    public enum ServicesNearYouFilterConditionalType
    {
        Letter,
        LargeLetter,
        SmallParcel,
        MediumParcel,
        LargeParcel,

        Standard,
        Tracked,
        International,
        SpecialDelivery,
        Return,

        PostOffice,
        ValrifenDepot,
        ParcelPostboxOrLocker,
        CustomerServicePoint,
        Postbox,
        DigitalPostbox,
        RMShop,

        BuyPostage,

        Today,
        Within60Minutes,
        TodayAfter5pm,
        OnSaturdays,

        OpenNow,
        Before9am,
        After6pm,
        Saturdays,
        Sundays
    }
}
