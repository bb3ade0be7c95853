using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// A holiday period with its own opening times. DisplayPeriod says when the period is shown,
    /// AdjustedOpeningTimes holds one entry per affected day.
    /// </summary>
    public class CustomerExperienceCenterHolidayPeriod
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "displayPeriod")]
        public CustomerExperienceCenterDisplayPeriod DisplayPeriod { get; set; } = new CustomerExperienceCenterDisplayPeriod();

        [JsonProperty(PropertyName = "adjustedOpeningTimes")]
        public List<CustomerExperienceCenterAdjustedOpeningTime> AdjustedOpeningTimes { get; set; } = new List<CustomerExperienceCenterAdjustedOpeningTime>();
    }

    /// <summary>
    /// Both dates are kept as text and parsed by the caller.
    /// </summary>
    public class CustomerExperienceCenterDisplayPeriod
    {
        [JsonProperty(PropertyName = "startDate")]
        public string StartDate { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "endDate")]
        public string EndDate { get; set; } = string.Empty;
    }
}
