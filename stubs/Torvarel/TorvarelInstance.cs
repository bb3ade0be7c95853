// Stand-in for the analytics SDK's C# wrapper (Torvarel): the tag manager instance. Nothing is sent:
// tracked events and views are kept in memory in the order they were tracked, the visitor ID is
// generated when the instance is created, and the data layer is a dictionary held by the instance.
// The user's consent is kept in the instance's folder on the device, when it has one.

using System;
using System.Collections.Generic;

namespace Torvarel
{
    public class TorvarelInstance : ITorvarel
    {
        readonly Dictionary<string, object> dataLayer = new Dictionary<string, object>();
        readonly List<Action<string>> visitorIdListeners = new List<Action<string>>();
        readonly List<Action> consentExpiryListeners = new List<Action>();
        readonly string visitorId;
        DateTime? notifiedExpiryOf;

        public TorvarelInstance(TorvarelConfig config)
            : this(config, null)
        {
        }

        internal TorvarelInstance(TorvarelConfig config, string directory)
        {
            ConsentManager = new ConsentManager(config.ConsentPolicy, config.ConsentExpiry, directory == null ? null : System.IO.Path.Combine(directory, "consent.json"));
            visitorId = Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public ConsentManager ConsentManager { get; }

        public List<TorvarelEvent> TrackedEvents { get; } = new List<TorvarelEvent>();

        public List<TorvarelView> TrackedViews { get; } = new List<TorvarelView>();

        public void Track(TorvarelEvent torvarelEvent)
        {
            CheckConsentExpiry();
            TrackedEvents.Add(torvarelEvent);
        }

        public void Track(TorvarelView torvarelView)
        {
            CheckConsentExpiry();
            TrackedViews.Add(torvarelView);
        }

        /// <summary>
        /// The visitor ID is fixed for the life of the instance, so the listeners are kept for a
        /// change that does not come while it runs.
        /// </summary>
        public void AddVisitorIdListener(Action<string> listener)
        {
            visitorIdListeners.Add(listener);
        }

        public void AddConsentExpiryListener(Action listener)
        {
            consentExpiryListeners.Add(listener);
        }

        public string GetVisitorId()
        {
            return visitorId;
        }

        public void AddToDataLayer(IDictionary<string, object> data)
        {
            foreach (var item in data)
            {
                dataLayer[item.Key] = item.Value;
            }
        }

        public object GetFromDataLayer(string key)
        {
            return dataLayer.TryGetValue(key, out var value) ? value : null;
        }

        public void RemoveFromDataLayer(List<string> keys)
        {
            foreach (var key in keys)
            {
                dataLayer.Remove(key);
            }
        }

        /// <summary>
        /// Consent is looked at before each dispatch. Once it has expired the listeners are told,
        /// and they decide what to do with it; they are told once per expiry, not on every
        /// dispatch after it.
        /// </summary>
        void CheckConsentExpiry()
        {
            if (!ConsentManager.IsExpired || notifiedExpiryOf == ConsentManager.LastUpdatedUtc)
            {
                return;
            }

            notifiedExpiryOf = ConsentManager.LastUpdatedUtc;
            foreach (var listener in consentExpiryListeners.ToArray())
            {
                listener();
            }
        }
    }
}
