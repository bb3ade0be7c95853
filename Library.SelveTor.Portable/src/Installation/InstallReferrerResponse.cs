/*
 * Holds install referrer campaign data that Newtonsoft.Json reads from dotted context keys, and
 * flattens it into a dictionary for analytics. ToDictionary reads ContextData through null
 * propagation, so a response without context data still yields every key. Blank campaign names and
 * tracking codes fall back to a failure message. The other fields fall back to an empty string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Installation;

public class InstallReferrerResponse
{
    public class InstallReferrerResponseContextData
    {
        [JsonProperty("a.referrer.campaign.name")]
        public string ReferrerCampaignName { get; set; }

        [JsonProperty("a.referrer.campaign.content")]
        public string ReferrerCampaignContent { get; set; }

        [JsonProperty("a.referrer.campaign.trackingcode")]
        public string ReferrerCampaignTrackingCode { get; set; }

        [JsonProperty("a.referrer.campaign.term")]
        public string ReferrerCampaignTerm { get; set; }

        [JsonProperty("a.referrer.campaign.source")]
        public string ReferrerCampaignSource { get; set; }

        [JsonProperty("a.referrer.campaign.medium")]
        public string ReferrerCampaignMedium { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }
    }

    [JsonProperty("contextData")]
    public InstallReferrerResponseContextData ContextData { get; internal set; }

    public Dictionary<string, object> ToDictionary()
    {
        // Keys are fixed and distinct, since a duplicate key in this initializer would throw when
        // the dictionary is built.
        return new Dictionary<string, object>
        {
            { "link_name", "acquisition" },
            { "adobe_referrer_campaignname", GetCompulsoryAdobeValue("a.referrer.campaign.name", ContextData?.ReferrerCampaignName) },
            { "adobe_referrer_trackingcode", GetCompulsoryAdobeValue("a.referrer.campaign.trackingcode", ContextData?.ReferrerCampaignTrackingCode) },
            { "adobe_referrer_campaign_device", ContextData?.Device ?? string.Empty },
            { "adobe_referrer_campaign_source", ContextData?.ReferrerCampaignSource ?? string.Empty},
            { "adobe_referrer_campaign_medium", ContextData?.ReferrerCampaignMedium ?? string.Empty},
            { "adobe_referrer_campaign_term", ContextData?.ReferrerCampaignTerm ?? string.Empty},
            { "adobe_referrer_campaign_content", ContextData?.ReferrerCampaignContent ?? string.Empty}
        };
    }

    /// <summary>
    /// A null, empty or whitespace value becomes a message naming the missing property, so these
    /// keys are never blank; "spring" comes back unchanged.
    /// </summary>
    private static string GetCompulsoryAdobeValue(string property, string value)
    {
        return string.IsNullOrWhiteSpace(value) == false ? value : $"Failed to get '{property}' from Adobe analytics";
    }
}
