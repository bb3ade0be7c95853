namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// None is the zero default when the hours are unknown.
    /// </summary>
    public enum ServicesNearYouOpeningHoursType
    {
        None,
        Open,
        Closed,
        ClosesSoon
    }
}
