namespace SelveTor.iOS.JourneyServicesNearYou
{
    /// <summary>
    /// One day's opening hours as up to three open/close sessions in "HH:mm". An unused session
    /// is an empty string, never null, since the helpers compare against string.Empty.
    /// </summary>
    public class ServicesNearYouOpeningTimesModel
    {
        public string open1 { get; set; } = string.Empty;
        public string close1 { get; set; } = string.Empty;
        public string open2 { get; set; } = string.Empty;
        public string close2 { get; set; } = string.Empty;
        public string open3 { get; set; } = string.Empty;
        public string close3 { get; set; } = string.Empty;

        /// <summary>
        /// How many of the sessions are shown for the day.
        /// </summary>
        public int TodayCount { get; set; }
    }
}
