using Android.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class PreferencesTests : DeviceScope
    {
        [Fact]
        public void OnboardingShowsOnFirstInstallThenOnlyOnUpgrade()
        {
            var context = Application.Context;
            // A fresh store reports a first install.
            Assert.True(PreferencesHelper.GetOnboardingFirstInstall());

            // ShouldShow clears the first-install flag itself, so asking again gives false.
            Assert.True(OnboardingHelper.ShouldShow(context));
            Assert.False(PreferencesHelper.GetOnboardingFirstInstall());
            Assert.False(OnboardingHelper.ShouldShow(context));

            // The device runs 1.0.0: coming from an older version shows onboarding once more.
            PreferencesHelper.SetVersionNumber(context, "0.9.0");
            Assert.True(OnboardingHelper.ShouldShow(context));
            // ShouldShow stores the running version, so an upgrade shows onboarding only once.
            Assert.False(OnboardingHelper.ShouldShow(context));
        }

        [Fact]
        public void TutorialShowsOnlyTheFirstTimeForItsType()
        {
            var context = Application.Context;

            Assert.True(OnboardingHelper.ShouldShowMeHowItWorks(context, ShowMeHowItWorksType.TrackAnItem));
            Assert.False(OnboardingHelper.ShouldShowMeHowItWorks(context, ShowMeHowItWorksType.TrackAnItem));
            // Each type keeps its own flag.
            Assert.True(OnboardingHelper.ShouldShowMeHowItWorks(context, ShowMeHowItWorksType.SignForParcel));
        }

        [Fact]
        public void TermsAndPrivacyAgreementsHoldUntilReset()
        {
            var context = Application.Context;
            Assert.False(PreferencesHelper.GetAgreedTnC(context));
            Assert.False(PreferencesHelper.GetAgreedPrivacyPolicy(context));

            PreferencesHelper.SetAgreedTnC(context);
            PreferencesHelper.SetAgreedPrivacyPolicy(context);
            Assert.True(PreferencesHelper.GetAgreedTnC(context));
            Assert.True(PreferencesHelper.GetAgreedPrivacyPolicy(context));

            PreferencesHelper.ResetAgreedTnC(context);
            PreferencesHelper.ResetAgreedPrivacyPolicy(context);
            Assert.False(PreferencesHelper.GetAgreedTnC(context));
            Assert.False(PreferencesHelper.GetAgreedPrivacyPolicy(context));
        }

        [Fact]
        public void InstallationIdIsMadeOnceAndKept()
        {
            // No id exists until it is first asked for. GetInstallationId makes it and stores it.
            Assert.False(PreferencesHelper.HasInstallationId());

            var first = PreferencesHelper.GetInstallationId();

            Assert.True(PreferencesHelper.HasInstallationId());
            Assert.False(string.IsNullOrEmpty(first));
            Assert.Equal(first, PreferencesHelper.GetInstallationId());
        }
    }
}
