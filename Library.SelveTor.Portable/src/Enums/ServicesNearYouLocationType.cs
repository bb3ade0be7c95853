namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Unselected is the zero default, meaning no filter; NotSet is another name for it, and
    /// ValrifenDepot for Valrifen.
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
        Valrifen,
        NotSet = Unselected,
        ValrifenDepot = Valrifen
    }
}
