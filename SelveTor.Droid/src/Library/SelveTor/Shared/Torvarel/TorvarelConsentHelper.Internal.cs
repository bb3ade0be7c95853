using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Utils;
using static Torvarel.ConsentManager;

namespace Library.SelveTor.Shared.Torvarel
{
    public partial class TorvarelConsentHelper
    {
        /// <summary>
        /// Saves the categories the user chose and marks the choice as made, so the dialog is not
        /// shown again. The time of consent goes into the data layer, where the reconsent command
        /// reads it. Returns false on failure.
        /// </summary>
        static bool SaveUserConsentCategories_Internal(List<int> userConsentCategoryIds, bool consentedToAll)
        {
            try
            {
                // With consentedToAll the list holds every category offered, so both routes save
                // the same way.
                Torvarel.ConsentManager.UserConsentCategories = userConsentCategoryIds.Select(x => (ConsentCategory)x).ToList();
                Torvarel.ConsentManager.UserConsentStatus = ConsentStatus.Consented;

                var consentUtcMilliseconds = (long)(DateTime.UtcNow - EpochDateTime).TotalMilliseconds;
                Torvarel.AddToDataLayer(new Dictionary<string, object> { { UserConsentUtcTimestampKey, consentUtcMilliseconds } });

                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    Type type = typeof(TorvarelConsentHelper);
                    MsAppCentreAnalyticsHelper.TrackEvent(type, $"'{nameof(TorvarelConsentHelper)}.{System.Reflection.MethodBase.GetCurrentMethod()?.Name}' failed. consentedToAll: {consentedToAll}", ex, true, false, null, null, nameof(SaveUserConsentCategories_Internal));
                }
                catch (Exception)
                {
                    // THIS SHOULD NOT HAPPEN
                }

                return false;
            }
        }
    }
}
