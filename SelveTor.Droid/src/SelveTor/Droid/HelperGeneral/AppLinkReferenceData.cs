/*
 * Holds where an app link should lead and the id the link carried.
 */
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Enums;

namespace SelveTor.Droid.HelperGeneral
{
    public class AppLinkReferenceData
    {
        #region Properties
        public ActivityType ActivityType { get; private set; }
        /// <summary>
        /// AppLinkManager also stores collection ids and sign-up tokens here; it holds an empty
        /// string for links that carry no id.
        /// </summary>
        public string TrackingId { get; private set; }
        #endregion
        #region Constructor
        public AppLinkReferenceData(ActivityType activityType, string trackingId)
        {
            ActivityType = activityType;
            TrackingId = trackingId;
        }
        #endregion
    }
}
