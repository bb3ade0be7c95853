namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// None is 0, so it is the value of an unset field.
    /// </summary>
    public enum AnonTokenType
    {
        None,
        Tracking,
        Options,
        Redelivery,
        PennyBlack,
        SenderLogo,
        CustRefTrack,
        StampValidate
    }
}
