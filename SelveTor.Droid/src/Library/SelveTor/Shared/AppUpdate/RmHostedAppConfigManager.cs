using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Shared.AppUpdate
{
    /// <summary>
    /// Process-wide holder of the hosted app config last fetched.
    /// </summary>
    public class RmHostedAppConfigManager
    {
        private static RmHostedAppConfigManager _instance;

        /// <summary>
        /// Null until the first config arrives.
        /// </summary>
        public RmHostedAppConfig RmHostedAppConfig { get; private set; }

        public void Init(RmHostedAppConfig rmHostedAppConfig)
        {
            RmHostedAppConfig = rmHostedAppConfig;
        }

        public static RmHostedAppConfigManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RmHostedAppConfigManager();
                }
                return _instance;
            }
        }
    }
}
