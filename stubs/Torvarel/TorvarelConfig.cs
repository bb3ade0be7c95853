// Stand-in for the analytics SDK's C# wrapper (Torvarel): the settings an instance is created from. The
// stand-in sends nothing and stores nothing on disk, so the server URLs, storage, library settings,
// existing visitor ID and initial data layer it is given are accepted but not kept.

using System.Collections.Generic;

namespace Torvarel
{
    public class TorvarelConfig
    {
        public TorvarelConfig(string accountName, string profileName, Environment environment, List<Dispatchers> dispatchers, List<Collectors> collectors,
            string dataSourceId, string overrideTagManagementUrl, string overrideCollectUrl, string overrideCollectDomain, string overrideLibrarySettingsUrl,
            string existingVisitorId, string visitorIdentityKey, bool? useRemoteLibrarySettings, bool? qrTraceEnabled, bool? deepLinkTrackingEnabled,
            string torvarelDirectory, LogLevel logLevel, string consentLoggingEventName, ConsentManager.ConsentPolicy? consentPolicy,
            ConsentManager.ConsentExpiry consentExpiry, bool consentLoggingEnabled, string cookieUpdateEventName, bool? cookieUpdateRequired,
            List<IRemoteCommand> remoteCommands, IDictionary<string, object> initialDataLayer, string overrideVisitorServiceUrl)
        {
            AccountName = accountName;
            ProfileName = profileName;
            Environment = environment;
            Dispatchers = dispatchers;
            Collectors = collectors;
            LogLevel = logLevel;
            ConsentPolicy = consentPolicy;
            ConsentExpiry = consentExpiry;
            ConsentLoggingEnabled = consentLoggingEnabled;
            RemoteCommands = remoteCommands;
        }

        public string AccountName { get; }

        public string ProfileName { get; }

        public Environment Environment { get; }

        public List<Dispatchers> Dispatchers { get; }

        public List<Collectors> Collectors { get; }

        public LogLevel LogLevel { get; }

        public ConsentManager.ConsentPolicy? ConsentPolicy { get; }

        public ConsentManager.ConsentExpiry ConsentExpiry { get; }

        public bool ConsentLoggingEnabled { get; }

        public List<IRemoteCommand> RemoteCommands { get; }
    }
}
