/*
 * JSON model for a service message with page, category and journey ids, title and body text, an
 * active time window and button configuration carried as an XML string. The static
 * ParseButtonConfigXml turns that XML into ServiceMessageButtonConfig items, mapping attribute
 * text onto render type and journey enums with fallbacks. Parse errors are caught, reported to
 * analytics and yield an empty list.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Resources;
using Library.SelveTor.Portable.Utils;
using System.Text.Json.Serialization;
using System.Xml;

namespace Library.SelveTor.Portable.Models.ServiceMessages
{
    public class ServiceMessage
    {
        #region Public properties
        [JsonPropertyName("serviceMessagePageId")]
        public int? ServiceMessagePageId { get; set; }

        [JsonPropertyName("serviceMessageId")]
        public int ServiceMessageId { get; set; }

        [JsonPropertyName("title")]
        public string Title { get; set; } = string.Empty;

        [JsonPropertyName("body")]
        public string Body { get; set; } = string.Empty;

        [JsonPropertyName("shortBody")]
        public string ShortBody { get; set; } = string.Empty;

        /// <summary>
        /// Stays DateTime.MinValue when missing from the JSON;
        /// ServiceMessageModel.GetCachedServiceMessages excludes such messages.
        /// </summary>
        [JsonPropertyName("startTime")]
        public DateTime StartTime { get; set; }

        [JsonPropertyName("endTime")]
        public DateTime EndTime { get; set; }

        [JsonPropertyName("moreInformationUrl")]
        public string MoreInformationUrl { get; set; }

        /// <summary>
        /// Raw XML read by ParseButtonConfigXml; it is not parsed during deserialization.
        /// </summary>
        [JsonPropertyName("buttonConfigXml")]
        public string ButtonConfigXml { get; set; }

        [JsonPropertyName("showInMessageCentre")]
        public bool ShowInMessageCentre { get; set; }

        #region V2 API server properties
        /// <summary>
        /// Null means no journey; anonymous users see a message only when this is null or one of
        /// the journeys allowed in ServiceMessageModel.
        /// </summary>
        [JsonPropertyName("journeyTypeId")]
        public JourneyType? JourneyTypeId { get; set; }

        [JsonPropertyName("serviceMessageCategoryId")]
        public int? ServiceMessageCategoryId { get; set; }

        [JsonPropertyName("serviceMessageCategory")]
        public string ServiceMessageCategory { get; set; }
        #endregion

        #region Client only properties (i.e. not from API server)
        public bool MessageUnread { get; set; } = false;
        #endregion
        #endregion

        /// <summary>
        /// Returns an empty list for null, empty or whitespace input, and for any exception inside
        /// the parse, so a partially filled list is not returned.
        /// </summary>
        public static List<ServiceMessageButtonConfig> ParseButtonConfigXml(string buttonConfigXml)
        {
            var buttons = new List<ServiceMessageButtonConfig>();
            if (!string.IsNullOrWhiteSpace(buttonConfigXml))
            {
                try
                {
                    // Example XML:
                    //   <buttons>
                    //      <button text="label 1" renderTypeId="0" journeyTypeId="1" url="null" isDontShowAgain="false" remindMeLaterDelay="null"></button>
                    //      <button text="label 2" renderTypeId="0" journeyTypeId="null" url="https://www.service.example" isDontShowAgain="false" remindMeLaterDelay="null"></button>
                    //      <button text="label 3" renderTypeId="1" journeyTypeId="null" url="null" isDontShowAgain="true" remindMeLaterDelay="null"></button>
                    //      <button text="Remind me later" renderTypeId="2" journeyTypeId="null" url="null" isDontShowAgain="false" remindMeLaterDelay="24hrs"></button>
                    //   </buttons>
                    // renderTypeId: see ServiceMessageRenderType
                    // journeyTypeId: see JourneyType
                    var doc = new XmlDocument();
                    doc.LoadXml(buttonConfigXml);
                    // The first child node is taken as the root, so the text must start directly
                    // with the buttons element; a leading XML declaration or comment would be the
                    // node checked here and no buttons would result.
                    var root = doc.FirstChild;
                    // Compared in lower case, so Buttons or BUTTONS also match; any other root
                    // yields an empty list.
                    if (root.Name.ToLower() == "buttons")
                    {
                        if (root.HasChildNodes)
                        {
                            for (int i = 0; i < root.ChildNodes.Count; i++)
                            {
                                // Defaults used when an expected name is absent among the six
                                // attributes, e.g. a misspelled text attribute leaves the label
                                // empty.
                                string label = "";
                                string renderTypeId = "";
                                string journeyTypeId = "";
                                string linkUrl = "";
                                bool isDontShowAgainButton = false;
                                string remindMeLaterDelay = "";

                                var childNode = root.ChildNodes[i];
                                // Attributes is null for non-element nodes such as text or
                                // comments, so those are skipped.
                                XmlAttributeCollection attribs = childNode.Attributes;
                                // A button element is kept only with exactly six attributes; one
                                // with five or seven is dropped without affecting the others.
                                if (attribs != null && attribs.Count == 6)
                                {
                                    foreach (XmlAttribute attrib in attribs)
                                    {
                                        // Attribute names match case-insensitively; unknown names
                                        // are ignored.
                                        switch (attrib.Name.ToLower())
                                        {
                                            case "text":
                                                label = attrib.Value;
                                                break;
                                            case "rendertypeid":
                                                // The literal text null in any case becomes a real
                                                // null, e.g. renderTypeId="null" gives null, which
                                                // the enum parse below turns into Normal.
                                                renderTypeId = attrib.Value.ToLower() == "null" ? null : attrib.Value;
                                                break;
                                            case "journeytypeid":
                                                journeyTypeId = attrib.Value.ToLower() == "null" ? null : attrib.Value;
                                                break;
                                            case "url":
                                                linkUrl = attrib.Value.ToLower() == "null" ? null : attrib.Value;
                                                break;
                                            case "isdontshowagain":
                                                // Only true in any case sets the flag; false, null
                                                // or anything else leaves it false.
                                                isDontShowAgainButton = attrib.Value.ToLower() == "true";
                                                break;
                                            case "remindmelaterdelay":
                                                remindMeLaterDelay = attrib.Value.ToLower() == "null" ? null : attrib.Value;
                                                break;
                                        }
                                    }

                                    // RenderTypeId
                                    ServiceMessageRenderType tempRenderTypeId;
                                    // Enum.TryParse accepts member names or numeric strings and
                                    // fails on null, so renderTypeId "1" parses to value 1 while
                                    // null or unparseable text falls back to Normal.
                                    var renderType = Enum.TryParse(renderTypeId, out tempRenderTypeId) ? tempRenderTypeId : ServiceMessageRenderType.Normal;

                                    // JourneyTypeId
                                    JourneyType tempJourneyType;
                                    // Left null when the attribute was null or not parseable, e.g.
                                    // journeyTypeId "null" gives no journey.
                                    JourneyType? journeyType = null;
                                    if (Enum.TryParse(journeyTypeId, out tempJourneyType))
                                        journeyType = tempJourneyType;

                                    // Add button config
                                    buttons.Add(new ServiceMessageButtonConfig
                                    {
                                        Text = label,
                                        RenderTypeId = renderType,
                                        JourneyTypeId = journeyType,
                                        Url = linkUrl,
                                        IsDontShowAgain = isDontShowAgainButton,
                                        RemindMeLaterDelay = remindMeLaterDelay,
                                    });
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(ServiceMessage), ex, nameof(ServiceMessage.ParseButtonConfigXml));
                    // Discards any buttons already added so the caller gets all or nothing.
                    buttons = new List<ServiceMessageButtonConfig>();
                }
            }

            return buttons;
        }
    }
}
