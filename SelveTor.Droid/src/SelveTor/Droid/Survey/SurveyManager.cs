/*
 * Android side of the abandon survey. It fills in the base class's platform details: app version,
 * screen size, platform name, HTTP client and request settings. It also supplies the last page
 * name and whether the user came from the send-an-item journey. One shared instance, created on
 * first use, is reached through Instance.
 */
using System;
using System.Net.Http;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Shared.ConsummerCollectionAbandonSurvey;
using Library.SelveTor.Shared.Helper;
using Microsoft.Maui.ApplicationModel;

namespace SelveTor.Droid.Survey
{
    public class SurveyManager : SurveyManagerBase
    {

        private string lastPageName;

        private static SurveyManager instance;

        /// <summary>
        /// Callers record the page here; GetLastPageName returns null until the first call.
        /// </summary>
        public void SetLastPageName(string name)
        {
            this.lastPageName = name;
        }

        public override string GetAppVersion()
        {
            return AppInfo.Version.ToString();
        }
        
        public override string GetScreenSize()
        {
            // Read from the system display metrics: 1080 by 2340 pixels gives "1080px (w) 2340px
            // (h)".
            var width = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;
            var height = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
            return $"{width}px (w) {height}px (h)";
        }

        public override HttpClient GetHttpClient()
        {
            return HelperGeneral.HttpClientHelper.Instance;
        }

        public override HttpHelperModel GetHttpHelperModel()
        {
            return BaseHelper.CreateHttpHelperModel(Android.App.Application.Context);
        }

        public override string GetPlatform()
        {
            // The enum member's name, as returned by ToString.
            return Library.SelveTor.Shared.Helper.Platform.Android.ToString();
        }

        public override string GetLastPageName()
        {
            return lastPageName;
        }

        public override bool IsFromSendItem()
        {
            return ConsumerCollectionProgressModel.Instance.IsComingFromSendAnItemJourney;
        }

        public static SurveyManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SurveyManager();
                }
                return instance;
            }
        }
    }
}
