using System.Collections.Generic;
using Library.SelveTor.Portable.Torvarel.Extensions;

namespace Library.SelveTor.Portable.Torvarel
{
    /// <summary>
    /// EventName, ActionTrigger and ActionEventName come from BuildEvent, which builds them from
    /// the page path without its prefix.
    /// </summary>
    public class TorvarelEventType : ITorvarelEventType
    {
        public string EventName { get; }
        public string ActionTrigger { get; }
        public string ActionEventName { get; }
        public TorvarelViewType TorvarelViewType { get; }

        protected internal TorvarelEventType(TorvarelViewType torvarelViewType, string eventName, string actionTrigger, string actionEventName)
        {
            TorvarelViewType = torvarelViewType;
            EventName = eventName;
            ActionTrigger = actionTrigger;
            ActionEventName = actionEventName;
        }

        public override string ToString()
        {
            return $"Event_{ActionEventName}";
        }

        /// <summary>
        /// The event fields are merged with the view's data, and nulls become empty strings.
        /// </summary>
        public virtual IDictionary<string, object> GetEventData()
        {
            return new Dictionary<string, object>
            {
                {"eventName", EventName},
                {"actionTrigger", ActionTrigger},
                {"actionEventName", ActionEventName}
            }.MergeWith(TorvarelViewType.GetViewData()).SwapNullValuesWithEmptyString();
        }

        public static TorvarelEventType BuildEvent(TorvarelViewType viewType, string eventName, TorvarelActionTriggerType actionTriggerType = null, string actionEventName = null)
        {
            actionTriggerType = actionTriggerType ?? TorvarelActionTriggerType.Button;
            // For example, page "Track>Search" with click "Find" gives "On 'Track>Search' Click
            // 'Find'", "button_Find" and "Track>Search>Find". A given action event name replaces
            // the last one.
            return new TorvarelEventType(viewType,
                "On '" + viewType.PageName.PathWithoutPrefix + "' Click '" + eventName + "'",
                actionTriggerType.Name + "_" + eventName,
                actionEventName ?? viewType.PageName.PathWithoutPrefix + ">" + eventName);
        }

        /// <summary>
        /// A journey opened from an internal link: the click is named after the link text and the
        /// action event name is the path of the view it leads to. For example, "Send" from Home
        /// to page "SendAnItem>Step1" gives "Home>Send" as event and "SendAnItem>Step1" as
        /// action. With no target view the default action event name is kept.
        /// </summary>
        public static TorvarelEventType BuildInternalJourneyLinkEvent(TorvarelViewType viewType, TorvarelViewType targetViewType, string click)
        {
            return BuildEvent(viewType, click, TorvarelActionTriggerType.Link, targetViewType?.PageName?.PathWithoutPrefix);
        }

        public static TorvarelEventType BuildBackEvent(TorvarelViewType viewType)
        {
            return BuildEvent(viewType, "Back");
        }
        
        /// <summary>
        /// Builds the same fields as BuildEvent but returns the subtype, so handlers can recognise
        /// address finder navigation by type.
        /// </summary>
        public static TorvarelEventTypeAddressFinderNavigation BuildAddressFinderNavigationEvent(TorvarelViewType viewType, string click, TorvarelActionTriggerType actionTriggerType = null)
        {
            var baseEvent = BuildEvent(viewType, click, actionTriggerType);
            return new TorvarelEventTypeAddressFinderNavigation(baseEvent.TorvarelViewType, baseEvent.EventName, baseEvent.ActionTrigger, baseEvent.ActionEventName);
        }
    }

    public class TorvarelEventTypeAddressFinderNavigation : TorvarelEventType
    {
        protected internal TorvarelEventTypeAddressFinderNavigation(TorvarelViewType torvarelViewType, string eventName, string actionTrigger, string actionEventName) : base(torvarelViewType, eventName, actionTrigger, actionEventName)
        {
        }
    }
}
