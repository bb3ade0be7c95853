using System.Collections.Generic;

namespace Library.SelveTor.Shared.Torvarel.Tags.BaseTags.Interface
{
    /// <summary>
    /// All Events and Pages should derive from this interface.
    /// </summary>
    /// <typeparam name="TEventType"></typeparam>
    public interface IBasePageTag<in TEventType> where TEventType : struct
    {
        /// <summary>
        /// Track events for Adobe Analytics
        /// </summary>
        /// <param name="eventName">The event to fire when interacting with a control that isn't loading a new view</param>
        /// <param name="extras">Track any additional attributes</param>
        /// <returns>General purpose dictionary that is passed across to Torvarel</returns>
        Dictionary<string, object> TrackEvent(TEventType eventName, Dictionary<string, object> extras = null);
    }
}
