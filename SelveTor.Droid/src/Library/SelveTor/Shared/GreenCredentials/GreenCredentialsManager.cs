using System.Collections.Generic;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Shared.GreenCredentials
{
    /// <summary>
    /// Process-wide holder of the green credentials switches of the app config.
    /// </summary>
    public class GreenCredentialsManager
    {
        private static GreenCredentialsManager _instance;

        public bool ShowTrackAnItemBanner { get; set; }
        public List<string> TrackAnItemBannerMessages { get; set; }

        /// <summary>
        /// A null settings object leaves the previous values.
        /// </summary>
        public void Init(GreenCredentialsSettings greenCredentialsSettings)
        {
            if (greenCredentialsSettings != null)
            {
                ShowTrackAnItemBanner = greenCredentialsSettings.ShowTrackAnItemBanner;
                TrackAnItemBannerMessages = greenCredentialsSettings.TrackAnItemBannerMessages;
            }
        }

        public static GreenCredentialsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GreenCredentialsManager();
                }
                return _instance;
            }
        }
    }
}
