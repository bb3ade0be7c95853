// Stand-in for the analytics SDK's C# wrapper (Torvarel): an instance of the tag manager.

using System;
using System.Collections.Generic;

namespace Torvarel
{
    public interface ITorvarel
    {
        ConsentManager ConsentManager { get; }

        /// <summary>
        /// Every event tracked on this instance, oldest first.
        /// </summary>
        List<TorvarelEvent> TrackedEvents { get; }

        /// <summary>
        /// Every view tracked on this instance, oldest first.
        /// </summary>
        List<TorvarelView> TrackedViews { get; }

        void Track(TorvarelEvent torvarelEvent);

        void Track(TorvarelView torvarelView);

        void AddVisitorIdListener(Action<string> listener);

        void AddConsentExpiryListener(Action listener);

        string GetVisitorId();

        void AddToDataLayer(IDictionary<string, object> data);

        object GetFromDataLayer(string key);

        void RemoveFromDataLayer(List<string> keys);
    }
}
