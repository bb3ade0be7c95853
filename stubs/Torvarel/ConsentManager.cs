// Stand-in for the analytics SDK's C# wrapper (Torvarel): the consent manager of an instance. It holds
// the user's consent status and categories as they were last set, and the time they were set, so that
// the instance can tell when consent has expired.

using System;
using System.Collections.Generic;

namespace Torvarel
{
    public class ConsentManager
    {
        public enum ConsentPolicy
        {
            Gdpr
        }

        public enum ConsentStatus
        {
            Unknown,
            Consented
        }

        public enum ConsentCategory
        {
            Email
        }

        public class ConsentExpiry
        {
            public ConsentExpiry(int time, TimeUnit unit)
            {
                Time = time;
                Unit = unit;
            }

            public int Time { get; }

            public TimeUnit Unit { get; }

            public TimeSpan Duration
            {
                get
                {
                    switch (Unit)
                    {
                        case TimeUnit.Days:
                            return TimeSpan.FromDays(Time);
                        default:
                            throw new NotSupportedException($"Time unit {Unit} is not supported");
                    }
                }
            }
        }

        ConsentStatus userConsentStatus = ConsentStatus.Unknown;
        List<ConsentCategory> userConsentCategories = new List<ConsentCategory>();

        public ConsentManager(ConsentPolicy? policy, ConsentExpiry expiry)
        {
            Policy = policy;
            Expiry = expiry;
        }

        public ConsentPolicy? Policy { get; }

        public ConsentExpiry Expiry { get; }

        /// <summary>
        /// UTC time the status or the categories were last set; null while nothing is set.
        /// </summary>
        public DateTime? LastUpdatedUtc { get; private set; }

        public ConsentStatus UserConsentStatus
        {
            get
            {
                return userConsentStatus;
            }
            set
            {
                userConsentStatus = value;
                LastUpdatedUtc = DateTime.UtcNow;
            }
        }

        public List<ConsentCategory> UserConsentCategories
        {
            get
            {
                return userConsentCategories;
            }
            set
            {
                userConsentCategories = value;
                LastUpdatedUtc = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// True once the expiry has passed since consent was last set. Nothing expires while the
        /// status is Unknown or no expiry was configured.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                return Expiry != null && userConsentStatus != ConsentStatus.Unknown && LastUpdatedUtc.HasValue
                    && DateTime.UtcNow >= LastUpdatedUtc.Value + Expiry.Duration;
            }
        }

        public void ResetUserConsentPreferences()
        {
            userConsentStatus = ConsentStatus.Unknown;
            userConsentCategories = new List<ConsentCategory>();
            LastUpdatedUtc = null;
        }
    }
}
