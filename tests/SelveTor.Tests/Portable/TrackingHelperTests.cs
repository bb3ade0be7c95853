using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Xunit;

namespace SelveTor.Tests.Portable
{
    public class TrackingHelperTests
    {
        /// <summary>
        /// Covers a null code, an unlisted code ("EVXYZ") and a lower-case code ("evkls"). The
        /// lower-case one still gets its own caption, so matching is not limited to upper-case
        /// input.
        /// </summary>
        public static TheoryData<string, string> MapCaptions => new()
        {
            { null, StringResource.this_is_the_scanned_location_of_your_ },
            { "evkls", StringResource.a_local_collect_delivery_was_chosen_ },
            { "EVKDN", StringResource.this_is_the_scanned_location_of_your_ },
            { "EVXYZ", StringResource.this_is_the_scanned_location_of_your_with_post_office_ },
        };

        [Theory]
        [MemberData(nameof(MapCaptions))]
        public void MapCaptionFollowsEventCode(string eventCode, string expected)
        {
            Assert.Equal(expected, TrackingHelper.GetMapTitleDescription(eventCode));
        }

        /// <summary>
        /// The location goes after a newline only for certain event names, matched regardless of
        /// case. A null or whitespace-only location leaves the name unchanged.
        /// </summary>
        [Theory]
        [InlineData("Item Received", "Leeds", "Item Received\nLeeds")]
        [InlineData("delivered BY your postie", "Leeds", "delivered BY your postie\nLeeds")]
        [InlineData("Sender preparing item", "Leeds", "Sender preparing item")]
        [InlineData("Item Received", "   ", "Item Received")]
        [InlineData("Item Received", null, "Item Received")]
        public void ProgressLabelAddsLocationOnlyForListedEvents(string eventName, string location, string expected)
        {
            var events = new Events { EventName = eventName, LocationName = location };

            Assert.Equal(expected, TrackingHelper.CreateEventProgressName(events));
        }

        [Fact]
        public void ProgressEventsAreNewestFirstWithOneHeaderPerDay()
        {
            // The expected strings use English month names and AM/PM times. The scope stays alive
            // across the call that produces them.
            using var culture = new CultureScope();
            var undated = new Events { EventName = "undated", EventDateTime = "not a date" };
            var dayOneMorning = new Events { EventName = "d1 am", EventDateTime = "2024-03-04T08:00:00" };
            var dayTwo = new Events { EventName = "d2", EventDateTime = "2024-03-05T10:00:00" };
            var dayOneEvening = new Events { EventName = "d1 pm", EventDateTime = "2024-03-04T18:00:00" };

            // The input is deliberately out of order, and one timestamp cannot be parsed. The
            // unparsable event must sort after all dated ones and still get its own header.
            var result = TrackingHelper.CreateTrackingProgressEvents(new List<Events> { undated, dayOneMorning, dayTwo, dayOneEvening });

            // Entries marked "*" are day headers: one per calendar day, placed before that day's
            // events, newest first.
            Assert.Equal(
                new[] { "d2*", "d2", "d1 pm*", "d1 pm", "d1 am", "undated*", "undated" },
                result.Select(e => e.IsSection ? e.EventName + "*" : e.EventName));
            // The rows after a header are the caller's own instances, so each header is a separate
            // object.
            Assert.Same(dayTwo, result[1]);
            // Making the header must not flag the source event as a section.
            Assert.False(dayTwo.IsSection);
        }

        /// <summary>
        /// A start of "12:00 am" counts as no start, so only "by &lt;end&gt;" is used. An empty
        /// date with an ordinary last event gives "". Lines for delivery today ignore the date and
        /// match the event name regardless of case.
        /// </summary>
        [Theory]
        [InlineData("Due to be delivered today", "", "", "", "We aim to deliver your item today")]
        [InlineData("due to be delivered TODAY", "", "12:00 am", "17:00", "We aim to deliver your item today by 5:00 PM")]
        [InlineData("Due to be delivered today", "", "09:00", "13:30", "We aim to deliver your item today between 9:00 AM and 1:30 PM")]
        [InlineData("Item Received", "", "", "", "")]
        [InlineData("Item Received", "2024-03-05", "", "", "We expect to deliver it on 05 March 2024")]
        [InlineData("Item Received", "2024-03-05", "12:00 am", "17:00", "We expect to deliver it on 05 March 2024 by 5:00 PM")]
        [InlineData("Item Received", "2024-03-05", "09:00", "13:30", "We expect to deliver it on 05 March 2024 between 9:00 AM and 1:30 PM")]
        public void EstimatedDeliveryWindowWording(string lastEvent, string date, string start, string end, string expected)
        {
            using var culture = new CultureScope();
            var estimate = new EstimatedDelivery { Date = date, StartOfEstimatedWindow = start, EndOfEstimatedWindow = end };

            Assert.Equal(expected, TrackingHelper.GetEstimatedDeliveryWindow(lastEvent, estimate));
        }
    }
}
