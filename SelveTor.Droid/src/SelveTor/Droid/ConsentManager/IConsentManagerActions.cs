using System.Collections.Generic;

namespace SelveTor.Droid.ConsentManager
{
    /// <summary>
    /// Behaviours that can be accessed within the consent manager fragment
    /// </summary>
    public interface IConsentManagerActions
    {
        /// <summary>
        /// This allows a user to select all toggles and then close the modal
        /// </summary>
        void SaveConsentedToAll();

        /// <summary>
        /// This allows a user to save changes to preferences
        /// </summary>
        void Select();

        /// <summary>
        /// stores the inital state of the
        /// </summary>
        /// <param name="consentPreferences">Preferences location and states</param>
        void SaveConsented(Dictionary<int, bool> consentPreferences);
    }
}
