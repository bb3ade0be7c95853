using System.Net.Http;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.PennyBlack;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.JourneyPennyBlack
{
    /// <summary>
    /// Platform binding for the shared penny black manager, supplying the Android HTTP client and
    /// key chain.
    /// </summary>
    public class PennyBlackManager : PennyBlackManagerBase
    {
        private static PennyBlackManager instance;

        public override HttpClient GetHttpClient() => HttpClientHelper.Instance;
        public override KeyChainHelper GetKeyChainHelper() => new KeyChainHelper();

        public static PennyBlackManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PennyBlackManager();
                }
                return instance;
            }
        }
    }
}
