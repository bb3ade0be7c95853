namespace Library.SelveTor.Shared.Encryption
{
    /// <summary>
    /// Whether requests may go through the protected edge server. It is on when the edge server's
    /// anonymous client id has been provisioned in the key chain.
    /// </summary>
    public static class CyberSecurityEdgeServerSetting
    {
        private const string EdgeServerClientIdKey = "Anon Login Edge Server";

        public static bool IsEnabled => !string.IsNullOrEmpty(new KeyChainHelper().GetKeyChainValue(EdgeServerClientIdKey).Key);
    }
}
