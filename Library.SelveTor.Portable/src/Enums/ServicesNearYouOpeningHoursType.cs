namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// None is the zero default when the hours are unknown. Closing is another name for
    /// ClosesSoon; DeliveryCutOff marks the time by which items must be handed in.
    /// </summary>
    public enum ServicesNearYouOpeningHoursType
    {
        None,
        Open,
        Closed,
        ClosesSoon,
        DeliveryCutOff,
        Closing = ClosesSoon
    }
}
