/*
 * An immutable pair that ties a JourneyType to the IExecuteHold warning that NavigateAwayManager
 * stores and looks up by that type.
 */
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.General
{
    public class NavigateAwayOption
    {
        public JourneyType JourneyType { get; }
        public IExecuteHold NavigateAwayWarning { get; }

       public NavigateAwayOption (JourneyType journeyType, IExecuteHold navigateAwayWarning)
        {
            JourneyType = journeyType;
            NavigateAwayWarning = navigateAwayWarning;
        }
    }
}
