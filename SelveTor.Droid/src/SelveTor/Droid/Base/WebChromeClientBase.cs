using SelveTor.Droid.General;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Base of the journeys' chrome clients: a web page's full-screen video is shown over the
    /// screen in landscape, as ChromeClient does.
    /// </summary>
    public class WebChromeClientBase : ChromeClient
    {
        public WebChromeClientBase(Activity activity) : base(activity)
        {
        }
    }
}
