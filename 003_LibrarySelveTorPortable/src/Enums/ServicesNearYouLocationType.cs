namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Unselected is the zero default, meaning no filter.
    /// </summary>
    public enum ServicesNearYouLocationType
    {
        Unselected,
        DeliveryOffice,
        PostOffice,
        Postbox,
        ParcelPostbox,
        PriorityPostbox,
        ParcelPostboxOrLocker,
        Parcelshop,
        Valrifen
    }
}
