/*
 * Turns a view plus event-specific values into one flat dictionary for reporting, in two shapes. A
 * complex event carries a caller-supplied dictionary as is, while a link event builds a two-entry
 * dictionary from its link name and event name. Both then merge in the owning view's GetViewData
 * result and pass the merged map through SwapNullValuesWithEmptyString. This is recomputed on
 * every GetEventData call. The constructors are protected internal, so outside callers go through
 * the static Build methods.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    using System.Collections.Generic;
    using System.Linq;

    using Library.SelveTor.Portable.Torvarel.Extensions;

    public class TorvarelComplexEventType : ITorvarelEventType
    {
        public TorvarelViewType TorvarelViewType { get; }

        public Dictionary<string, object> Data { get; }

        protected internal TorvarelComplexEventType(TorvarelViewType torvarelViewType, Dictionary<string, object> data)
        {
            TorvarelViewType = torvarelViewType;
            Data = data;
        }

        /// <summary>
        /// Uses the first key in the dictionary's enumeration order. An empty Data gives null
        /// there, so the text reads "Event_".
        /// </summary>
        public override string ToString() => $"Event_{Data.Keys.FirstOrDefault()}";

        public virtual IDictionary<string, object> GetEventData() => Data.MergeWith(TorvarelViewType.GetViewData()).SwapNullValuesWithEmptyString();

        public static TorvarelComplexEventType BuildComplexEvent(TorvarelViewType torvarelViewType, Dictionary<string, object> data) => new TorvarelComplexEventType(torvarelViewType, data);
    }

    public class TorvarelLinkEventType : ITorvarelEventType
    {
        public TorvarelViewType TorvarelViewType { get; }

        public string LinkName { get; }

        public string EventName { get; }

        protected internal TorvarelLinkEventType(TorvarelViewType torvarelViewType, string linkName, string eventName)
        {
            TorvarelViewType = torvarelViewType;
            LinkName = linkName;
            EventName = eventName;
        }

        /// <summary>
        /// Identifies the event by its link name only, so two link events with the same link name
        /// but different event names print the same text.
        /// </summary>
        public override string ToString() => $"link_name_{LinkName}";

        public virtual IDictionary<string, object> GetEventData() => new Dictionary<string, object>
        {
            { "link_name", LinkName },
            { "eventName", EventName },
        }.MergeWith(TorvarelViewType.GetViewData()).SwapNullValuesWithEmptyString();

        public static TorvarelLinkEventType BuildLinkEvent(TorvarelViewType torvarelViewType, string linkName, string eventName) => new TorvarelLinkEventType(torvarelViewType, linkName, eventName);
    }
}
