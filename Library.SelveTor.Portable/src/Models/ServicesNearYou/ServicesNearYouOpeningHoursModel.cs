/*
 * Holds one opening-hours entry; its strings start empty, so readers get "" and not null unless
 * something assigns null.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models.ServicesNearYou
{
    public class ServicesNearYouOpeningHoursModel
    {
        public ServicesNearYouOpeningHoursType locationType;
        public string message = string.Empty;
        public string CollectionTimeCovidMessage = string.Empty;

        public string time = string.Empty;
    }
}
