/*
 * Lists five site page kinds, with Redelivery at zero, then GetAPrice, Help, Privacy and Terms.
 */
namespace Library.SelveTor.Portable.SiteScraper.Enums
{
    public enum PageType 
    {
        Redelivery,
        GetAPrice,
        Help,
        Privacy,
        Terms
    }
}
