using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.AppUpdate;
using Library.SelveTor.Shared.SqlLite;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class AppUpdateManagerTests : DeviceScope
    {
        /// <summary>
        /// A launch of the app: the manager checks the update settings as it starts.
        /// </summary>
        private sealed class Launch : AppUpdateManagerBase<object>
        {
            public List<string> Shown { get; } = new List<string>();

            public bool WarningNotYetDue => IsIntervalWarningDelay();

            protected override void Init() => CheckUpdate();

            protected override void ShowFlexibleUpdate() => Shown.Add("flexible");

            protected override void ShowImmediateUpdate() => Shown.Add("immediate");
        }

        private static Launch Start(AppUpdateSettings settings)
        {
            var launch = new Launch();
            launch.Init(new object(), settings);
            return launch;
        }

        /// <summary>
        /// The arguments are config version, warning delay, repeat count and repeat delay. The
        /// delays count days, as ThreeDaysPass shows.
        /// </summary>
        private static AppUpdateSettings Required(int configVersion, int warningDelay, int repeatCount, int repeatDelay) => new AppUpdateSettings
        {
            UpdateRequired = true,
            ConfigVersion = configVersion,
            WarningDelay = warningDelay,
            WarningRepeatCount = repeatCount,
            WarningRepeatDelay = repeatDelay
        };

        [Fact]
        public void FlexibleWarningsArePacedByTheRepeatDelayThenTheUpdateIsForced()
        {
            // One flexible warning is allowed, with 3 days before the next. The first launch shows
            // it and a same-day launch shows nothing. After 3 days the repeats are used up, so the
            // update is forced.
            var settings = Required(1, 0, 1, 3);

            Assert.Equal(new[] { "flexible" }, Start(settings).Shown);

            var sameDay = Start(settings);
            Assert.Empty(sameDay.Shown);
            Assert.True(sameDay.WarningNotYetDue);

            ThreeDaysPass();
            Assert.Equal(new[] { "immediate" }, Start(settings).Shown);
        }

        [Fact]
        public void NewConfigVersionCanBringTheNextWarningForward()
        {
            // A warning delay of 5 holds this launch back. Version 2 with delay 0 then shows the
            // warning at once.
            Start(Required(1, 5, 3, 1));

            Assert.Equal(new[] { "flexible" }, Start(Required(2, 0, 3, 1)).Shown);
        }

        [Fact]
        public void ScheduleStartsAfreshOnceAnUpdateIsNoLongerRequired()
        {
            // A repeat count of 0 forces the update on the first launch.
            Assert.Equal(new[] { "immediate" }, Start(Required(1, 0, 0, 0)).Shown);
            Start(new AppUpdateSettings { UpdateRequired = false, ConfigVersion = 1 });

            // The earlier forced update is forgotten, so the 4-day delay is counted afresh and
            // nothing shows yet.
            var launch = Start(Required(1, 4, 0, 0));

            Assert.Empty(launch.Shown);
            Assert.True(launch.WarningNotYetDue);
        }

        [Fact]
        public void WarningsArePacedAgainWhenAnUpdateIsRequiredOnceMore()
        {
            Start(Required(1, 0, 1, 3));
            Start(new AppUpdateSettings { UpdateRequired = false, ConfigVersion = 1 });

            Assert.Equal(new[] { "flexible" }, Start(Required(2, 0, 1, 3)).Shown);
            Assert.Empty(Start(Required(2, 0, 1, 3)).Shown);
        }

        /// <summary>
        /// This moves the stored warning date back rather than changing the clock, so it only works
        /// after a launch has saved a row.
        /// </summary>
        private static void ThreeDaysPass()
        {
            var table = new SqlAppUpdatesSettings();
            var stored = table.Get();
            stored.WarningDate = stored.WarningDate.AddDays(-3);
            table.Add(stored);
        }
    }
}
