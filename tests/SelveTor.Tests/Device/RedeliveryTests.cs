using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Books a redelivery on the device as README's "Book a redelivery" does: the details from a seed card on the
    /// web site's form, when and where, the contact details, then the confirmation and the history.
    /// </summary>
    public class RedeliveryTests : DeviceTest
    {
        /// <summary>
        /// The guest's four commands and the card's ten make fourteen, so count + 3 is the screen
        /// after Next.
        /// </summary>
        private static readonly string[] GuestDetailsFromCard = GuestHome.Concat(new[]
        {
            "click footer_more",
            "click LinearLayoutBookARedelivery",
            "click button_book_redelivery",
            "click edit_text_box",
            "row number_picker 1",
            "click button_ok",
            "type edit_text_normal_keyboard Alice Morgan",
            "type edittext_building_number 10",
            "type edittext_street Downing Street",
            "type edittext_city_town London"
        }).ToArray();

        [Fact]
        public void GuestBooksASeedCardFromItsDetailsAndFindsItInTheHistory()
        {
            var answers = Run(GuestDetailsFromCard.Concat(new[]
            {
                "type edittext_post_code SW1A 1AA",
                "click button_next",
                "screen",
                "click linear_layout_local_post_office_selct",
                "click linear_layout_local_post_office_2",
                "click button_next",
                "type clear_edit_text_email_address alice@example.com",
                "click button_confirm_redelivery",
                "screen",
                "click redelivery_confirmation_history_button",
                "screen"
            }).ToArray());
            var count = GuestDetailsFromCard.Length;

            // The site's next dates and the three post offices nearest the card.
            Assert.Contains("activity RedeliveryWhenToDeliverActivity", answers[count + 3]);
            // The first date is tomorrow, or two days on from a Saturday so that Sunday is
            // skipped. Invariant culture keeps the day and month names the same on any machine.
            Assert.Contains("#text_view_when_first_available_date \"" + DateTime.Today.AddDays(DateTime.Today.DayOfWeek == DayOfWeek.Saturday ? 2 : 1).ToString("ddd dd MMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\"", answers[count + 3]);
            Assert.Contains("#text_view_local_post_office_1_name \"Victoria Street Post Office\"", answers[count + 3]);
            Assert.Contains("#text_view_local_post_office_2_name \"Whitehall Post Office\"", answers[count + 3]);

            // + 9 is after the confirmation and + 11 the history.
            Assert.Contains("activity RedeliveryConfirmationActivity", answers[count + 9]);
            Assert.Contains("#redelivery_confirmation_reference_number_textview \"RD10000001\"", answers[count + 9]);

            Assert.Contains("activity RedeliveryHistoryActivity", answers[count + 11]);
            Assert.Contains("#tv_reference_number_value \"RD10000001\"", answers[count + 11]);
            // The history holds the post office picked, the second one offered.
            Assert.Contains("#tv_address_value \"Whitehall Post Office\\n12 Whitehall Place\\nLondon\\nSW1A 2DY\"", answers[count + 11]);
            // No error dialog on any screen of the journey.
            Assert.DoesNotContain("Oops", string.Join("\n", answers));
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void CardAtAPostcodeTheSiteDoesNotHoldShowsTheSitesErrorAndGoesBackToTheCardsDetails()
        {
            var answers = Run(GuestDetailsFromCard.Concat(new[]
            {
                "type edittext_post_code SW1A 2BB",
                "click button_next",
                "screen",
                "click button1",
                "screen",
                "type edittext_post_code SW1A 1AA",
                "click button_next",
                "screen"
            }).ToArray());
            var count = GuestDetailsFromCard.Length;

            var screen = answers[count + 3];
            Assert.Contains("dialog AlertDialog \"Oops\"", screen);
            // The site's message gives the postcode without its space: SW1A 2BB reads SW1A2BB.
            Assert.Contains("\"We can't find a card left at the postcode SW1A2BB. Please check the postcode of the address on the card.\"", screen);
            // + 5 is after dismissing: back on the card's details, where a postcode the site holds
            // gets through at + 8.
            Assert.Contains("activity RedeliveryDetailsFromCardActivity", answers[count + 5]);
            Assert.Contains("activity RedeliveryWhenToDeliverActivity", answers[count + 8]);
            Assert.Contains("#text_view_local_post_office_1_name \"Victoria Street Post Office\"", answers[count + 8]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
