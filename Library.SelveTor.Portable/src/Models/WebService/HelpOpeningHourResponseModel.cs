using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Opening hours of the customer experience centre. Nothing has a default, so a section
    /// missing from the JSON stays null.
    /// </summary>
    public class HelpOpeningHourResponseModel
    {
        [JsonProperty(PropertyName = "normalHours")]
        public CustomerExperienceCenterNormalHours NormalHours { get; set; }

        [JsonProperty(PropertyName = "holidayPeriods")]
        public List<CustomerExperienceCenterHolidayPeriod> HolidayPeriods { get; set; }
    }

    /// <summary>
    /// Weekday covers Monday to Friday. A day missing from the JSON stays null.
    /// </summary>
    public class CustomerExperienceCenterNormalHours
    {
        [JsonProperty(PropertyName = "weekday")]
        public CustomerExperienceCenterOpeningHours Weekday { get; set; }

        [JsonProperty(PropertyName = "saturday")]
        public CustomerExperienceCenterOpeningHours Saturday { get; set; }

        [JsonProperty(PropertyName = "sunday")]
        public CustomerExperienceCenterOpeningHours Sunday { get; set; }
    }

    /// <summary>
    /// Times are kept as the "HH:mm" strings the service sends.
    /// </summary>
    public class CustomerExperienceCenterOpeningHours
    {
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; } = string.Empty;
    }
}
