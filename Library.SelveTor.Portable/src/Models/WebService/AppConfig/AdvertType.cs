namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// Values start at 1, so default value 0 matches no member. InternalJourney is another name
    /// for Journey: an advert that opens a journey inside the app.
    /// </summary>
    public enum AdvertType
    {
        Journey = 1,
        Link = 2,
        InternalJourney = Journey
    }
}
