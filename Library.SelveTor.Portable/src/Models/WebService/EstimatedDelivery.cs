using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Estimated delivery of a mail piece as the service's text: Date is the day, the window ends
    /// are times of day. Each defaults to empty, and empty means not supplied.
    /// </summary>
    public class EstimatedDelivery
    {
        [JsonProperty(PropertyName = "date")]
        public string Date { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "startOfEstimatedWindow")]
        public string StartOfEstimatedWindow { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "endOfEstimatedWindow")]
        public string EndOfEstimatedWindow { get; set; } = string.Empty;

        /// <summary>
        /// The same estimate as dates, the form the pending items and the stored notifications
        /// keep: a window end is put on the estimated day when there is one. Text that does not
        /// read as a date or time becomes null.
        /// </summary>
        public static implicit operator MyTrackedItems.EstimatedDelivery(EstimatedDelivery estimatedDelivery)
        {
            if (estimatedDelivery == null)
            {
                return null;
            }

            var date = ParseDateTime(estimatedDelivery.Date)?.Date;

            return new MyTrackedItems.EstimatedDelivery
            {
                Date = date,
                StartOfEstimatedWindow = OnDay(ParseDateTime(estimatedDelivery.StartOfEstimatedWindow), date),
                EndOfEstimatedWindow = OnDay(ParseDateTime(estimatedDelivery.EndOfEstimatedWindow), date)
            };
        }

        private static DateTime? ParseDateTime(string value)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime) ? dateTime : null;
        }

        private static DateTime? OnDay(DateTime? time, DateTime? day)
        {
            return time != null && day != null ? day.Value + time.Value.TimeOfDay : time;
        }
    }
}
