namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// The kind of hosted image, kept apart in the image cache.
    /// </summary>
    public enum RmHostedAppImageType
    {
        BannerImage
    }
}
