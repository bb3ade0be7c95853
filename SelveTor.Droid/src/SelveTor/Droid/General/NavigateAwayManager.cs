/*
 * Keeps one process-wide list of navigate-away warnings keyed by JourneyType, reached through the
 * lazily created Instance. Set stores a NavigateAwayOption and replaces any earlier one for the
 * same journey type. Get returns the stored warning for a journey type, or null when none was set.
 */
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.General
{
    public class NavigateAwayManager
    {
        private readonly List<NavigateAwayOption> navigateAwayOtions = new List<NavigateAwayOption>();

        private static NavigateAwayManager instance;
       
        public IExecuteHold GetFooterNavigateAwayWarning(JourneyType journeyType)
        {
            // The first match is taken, and no match yields null.
            var item = navigateAwayOtions.Where(x => x.JourneyType == journeyType).FirstOrDefault();           

            if (item != null)
                return item.NavigateAwayWarning;

            return null;
        }

        public void SetFooterNavigateAwayWarning(NavigateAwayOption navigateAwayOption) 
        {
            // Replaces at the existing index instead of adding, so Set keeps at most one option
            // per journey type. For example, setting SendAnItem twice leaves one entry that holds
            // the second warning.
            if (navigateAwayOtions.Any(option => option.JourneyType == navigateAwayOption.JourneyType))
            {
                navigateAwayOtions[navigateAwayOtions.FindIndex(option => option.JourneyType == navigateAwayOption.JourneyType)] = navigateAwayOption;
                return;
            }

            navigateAwayOtions.Add(navigateAwayOption);
        }

        public static NavigateAwayManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new NavigateAwayManager();

                return instance;
            }
        }
    }
}
