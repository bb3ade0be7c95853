using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The hosted app config file. Theme, the promotions and their parts stay null when the file
    /// leaves them out.
    /// </summary>
    public class RmHostedAppConfig
    {
        [JsonProperty(PropertyName = "theme")]
        public RmHostedAppConfigTheme Theme { get; set; }

        [JsonProperty(PropertyName = "appPromotions")]
        public AppPromotions AppPromotions { get; set; }
    }

    public class RmHostedAppConfigTheme
    {
        [JsonProperty(PropertyName = "homepageTickerMessages")]
        public List<RmHostedAppConfigTickerMessage> HomepageTickerMessages { get; set; }

        [JsonProperty(PropertyName = "competition")]
        public RmHostedAppConfigCompetition Competition { get; set; }
    }

    public class RmHostedAppConfigTickerMessage
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }

    public class RmHostedAppConfigCompetition
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
    }
}
