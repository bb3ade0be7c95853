namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// Values start at 1, so default value 0 matches no member.
    /// </summary>
    public enum AdvertType
    {
        Journey = 1,
        Link = 2,
    }
}
