// Stand-in for the analytics SDK's C# wrapper (Torvarel): the consent manager of an instance. It holds
// the user's consent status and categories as they were last set, and the time they were set, so that
// the instance can tell when consent has expired. Given a file, it keeps them there as the SDK keeps
// them on the device, so a later start of the app finds them.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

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
        readonly string file;

        public ConsentManager(ConsentPolicy? policy, ConsentExpiry expiry)
            : this(policy, expiry, null)
        {
        }

        /// <summary>
        /// The consent kept in the file, when there is one, is the consent the manager starts with.
        /// </summary>
        internal ConsentManager(ConsentPolicy? policy, ConsentExpiry expiry, string file)
        {
            Policy = policy;
            Expiry = expiry;
            this.file = file;
            if (file != null && File.Exists(file))
            {
                var stored = JsonSerializer.Deserialize<StoredConsent>(File.ReadAllText(file));
                userConsentStatus = stored.Status;
                userConsentCategories = stored.Categories ?? new List<ConsentCategory>();
                LastUpdatedUtc = stored.LastUpdatedUtc;
            }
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
                Store();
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
                Store();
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
            Store();
        }

        void Store()
        {
            if (file == null)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(new StoredConsent
            {
                Status = userConsentStatus,
                Categories = userConsentCategories,
                LastUpdatedUtc = LastUpdatedUtc
            }));
        }

        sealed class StoredConsent
        {
            public ConsentStatus Status { get; set; }

            public List<ConsentCategory> Categories { get; set; }

            public DateTime? LastUpdatedUtc { get; set; }
        }
    }
}
