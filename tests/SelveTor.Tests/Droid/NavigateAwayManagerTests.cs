using Library.SelveTor.Portable.Models.WebService.AppConfig;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using Xunit;

namespace SelveTor.Tests.Droid
{
    public class NavigateAwayManagerTests
    {
        /// <summary>
        /// Only the title varies. It tells the holds apart in failures; the checks compare by
        /// reference.
        /// </summary>
        private static NavigateAwayDialogHold Hold(string title) =>
            new NavigateAwayDialogHold(new DialogOptions { Title = title, Body = "Your details will be lost", ReleaseHoldActionName = "Leave", NegativeActionName = "Stay" });

        [Fact]
        public void OnlyJourneysWithARegisteredWarningWarnBeforeLeaving()
        {
            var manager = new NavigateAwayManager();
            var sendWarning = Hold("Leave sending?");

            manager.SetFooterNavigateAwayWarning(new NavigateAwayOption(JourneyType.SendAnItem, sendWarning));

            Assert.Same(sendWarning, manager.GetFooterNavigateAwayWarning(JourneyType.SendAnItem));
            // A journey with no registered warning gets null, not a default warning.
            Assert.Null(manager.GetFooterNavigateAwayWarning(JourneyType.ConsumerCollections));
        }

        [Fact]
        public void RegisteringAJourneyAgainReplacesOnlyItsOwnWarning()
        {
            var manager = new NavigateAwayManager();
            var firstSend = Hold("first");
            var secondSend = Hold("second");
            var collections = Hold("collections");
            manager.SetFooterNavigateAwayWarning(new NavigateAwayOption(JourneyType.SendAnItem, firstSend));
            manager.SetFooterNavigateAwayWarning(new NavigateAwayOption(JourneyType.ConsumerCollections, collections));

            // Registering again overwrites this journey's entry and leaves ConsumerCollections
            // untouched.
            manager.SetFooterNavigateAwayWarning(new NavigateAwayOption(JourneyType.SendAnItem, secondSend));

            Assert.Same(secondSend, manager.GetFooterNavigateAwayWarning(JourneyType.SendAnItem));
            Assert.Same(collections, manager.GetFooterNavigateAwayWarning(JourneyType.ConsumerCollections));
        }
    }
}
