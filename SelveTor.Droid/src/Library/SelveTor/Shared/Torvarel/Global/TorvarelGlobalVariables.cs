/*
 * Holds analytics state for the whole process in one lazily created instance: the signed-in user's
 * identifiers, the last tracked view and the chosen address-finder pair. The tracking helper reads
 * these values when it builds payloads.
 */
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.Torvarel.Global
{
    public sealed class TorvarelGlobalVariables
    {
        public string UserGuid { get; set; } = string.Empty;
        public string UserEmail { get; set; } = string.Empty;
        public string TorvarelVisitorId { get; set; } = string.Empty;
        public TorvarelViewType CurrentView;
        public TorvarelAddressFinder TorvarelAddressFinder;

        /// <summary>
        /// Clears only the user identifiers. CurrentView and TorvarelAddressFinder keep their
        /// values.
        /// </summary>
        public void RemoveTorvarelUserInstance()
        {
            UserGuid = string.Empty;
            UserEmail = string.Empty;
        }

        /// <summary>
        /// Private, so the Instance property is the only way to get the object.
        /// </summary>
        private TorvarelGlobalVariables()
        {
        }

        private static TorvarelGlobalVariables instance = null;
        private static readonly object Lock = new object();

        public static TorvarelGlobalVariables Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so concurrent first
                // calls get the same object.
                lock (Lock)
                {
                    if (instance == null)
                    {
                        instance = new TorvarelGlobalVariables();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Sets the torvarel global variables for logged in user.
        /// </summary>
        public static void SetTorvarelGlobalVariablesForLoggedInUser(KeyChainHelper keyChainHelper)
        {
            // Copies each keychain value's Key once, so later keychain changes show up only after
            // this is called again.
            Instance.UserGuid = keyChainHelper.GetKeyChainValue("guid").Key;
            Instance.UserEmail = keyChainHelper.GetKeyChainValue("EmailAuth").Key;
        }
    }
}
