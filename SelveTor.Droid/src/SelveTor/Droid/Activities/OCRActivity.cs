using Android.App;
using Android.Content.PM;
using SelveTor.Droid.Base;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Reads a tracking number from the camera's picture of a label. The tracking screen reads the
    /// number from the result under ResultReferenceNumber.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class OCRActivity : BaseActivity
    {
        /// <summary>
        /// The result extra holding the number read.
        /// </summary>
        public const string ResultReferenceNumber = "result_reference_number";
    }
}
