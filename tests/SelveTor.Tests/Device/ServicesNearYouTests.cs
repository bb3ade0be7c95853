using System.Text.RegularExpressions;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Services near you, the drop-off places of a sent item and finding an address, typed on the device against the
    /// app's servers with README's seed: the places near Exeter's EX1 1EZ and the addresses of Cathedral Close.
    /// </summary>
    public class ServicesNearYouTests : DeviceTest
    {
        /// <summary>
        /// Each test here counts its answers from the length of this list.
        /// </summary>
        private static readonly string[] GuestServicesNearYou = GuestHome.Append("click footer_find_an_item").ToArray();


        /// <summary>The titles of the list's rows, in their order.</summary>
        private static string[] Rows(string screen)
        {
            // Only the title text is captured, in screen order. Rows without a #text_view_title
            // add nothing.
            return Regex.Matches(screen, "#text_view_title \"([^\"]*)\"").Select(x => x.Groups[1].Value).ToArray();
        }

        [Fact]
        public void PostcodeSearchListsThePlacesNearestFirstARowOpensItsHoursAndAFilterNarrowsTheList()
        {
            var commands = GuestServicesNearYou.Concat(new[]
            {
                "click button_search", "screen", "click button1",
                "type edittext_search ex11ez", "click button_search", "screen",
                "row recycler_view_main 1", "screen", "click textview_link_directions", "back",
                "click button_filter", "row rv_location_types 1", "click button_apply", "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            // answers[start + k] is the answer to the kth appended command. +2 is the empty
            // search, +6 the results, +8 the place's hours, +9 the directions tap, and +14 the
            // filtered list.
            var start = GuestServicesNearYou.Length;

            // The first search runs with the search field empty.
            Assert.Contains("\"Please enter a postcode\"", answers[start + 2]);
            // The competition's pin of the district, then the offices nearest first, then the postboxes within their reach.
            Assert.Equal(new[]
            {
                "You found santas elf", "Exeter High Street Post Office", "Exeter Delivery Office", "Heavitree Road Post Office",
                "Postbox, Cathedral Close", "Postbox, Bedford Street", "Parcel locker, Paris Street", "Parcel postbox, Sidwell Street"
            }, Rows(answers[start + 6]));
            // Eight rows but seven locations: the competition's pin is not counted. The postcode
            // typed as "ex11ez" still finds EX1 1EZ's places.
            Assert.Contains("#textview_results \"Showing 7 locations\"", answers[start + 6]);
            Assert.Contains("#text_view_distance \"0.1 Miles\"", answers[start + 6]);

            Assert.Contains("activity ServicesNearYouResultActivity", answers[start + 8]);
            Assert.Contains("#tv_name_or_address \"Exeter High Street Post Office\"", answers[start + 8]);
            Assert.Contains("#tv_mon_open_1_n \"9:00 AM\"", answers[start + 8]);
            Assert.Contains("#tv_mon_close_1_n \"1:00 PM\"", answers[start + 8]);
            Assert.Contains("#tv_mon_open_2_n \"2:00 PM\"", answers[start + 8]);
            Assert.Contains("#tv_sun_open_1_n \"Closed\"", answers[start + 8]);
            // No app on the device takes the maps intent. Its text still carries the office's
            // coordinates as the destination.
            Assert.Contains("no app here handles Intent { act=android.intent.action.VIEW dat=http://maps.google.com/maps?daddr=50.7244,-3.5289", answers[start + 9]);

            // Parcel postboxes or lockers only.
            Assert.Equal(new[] { "Parcel locker, Paris Street", "Parcel postbox, Sidwell Street" }, Rows(answers[start + 14]));
            Assert.Contains("#textview_results \"Showing 2 locations\"", answers[start + 14]);
            // A closed day must never show up as a "re-opens at" time.
            Assert.DoesNotContain("re-opens at Closed", string.Join("\n", answers));
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void ThePhonesPositionIsSearchedByItsPostcodeAndWithLocationOffTheScreenSaysWhy()
        {
            var commands = GuestServicesNearYou.Concat(new[]
            {
                "click button_use_my_location", "screen", "click button1",
                "location 50.7236 -3.5275", "click button_use_my_location", "screen",
                "location 40.0 -30.0", "click button_use_my_location", "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            var start = GuestServicesNearYou.Length;

            // No location is set before the first tap, so the app reports GPS as off.
            Assert.Contains("dialog AlertDialog \"GPS is turned off\"", answers[start + 2]);
            // Only the first five rows are compared. Here Bedford Street comes before Cathedral
            // Close, the reverse of the postcode search.
            var near = answers[start + 6];
            // The phone's position is turned into its postcode, which fills the search field.
            Assert.Contains("#edittext_search \"EX1 1EZ\"", near);
            // Distances from the phone, not from the postcode: the Bedford Street postbox is the nearest place.
            Assert.Equal(new[] { "You found santas elf", "Exeter High Street Post Office", "Exeter Delivery Office", "Heavitree Road Post Office", "Postbox, Bedford Street" },
                Rows(near).Take(5));
            // Out at sea there is no postcode to search.
            Assert.Contains("dialog AlertDialog \"Oops\"", answers[start + 9]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void TheDropOffOfAnOrderInTheHistoryListsOnlyThePlacesItsServiceTakes()
        {
            // The [1] suffix picks the second view with that id, so the second order in the
            // history is used.
            var commands = AliceHome.Concat(new[]
            {
                "click footer_more", "click LinearLayoutMyPostageReceipts", "click order_history_label_printed[1]", "screen",
                "click button_find_nearest_drop_off", "type edittext_search EX1 1EZ", "click button_search", "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            var start = AliceHome.Length;

            // answers[start + 4] is the order's drop-off page, and start + 8 the places found for
            // it. The competition's pin is absent from this list as well.
            Assert.Contains("activity DropOffActivity", answers[start + 4]);
            Assert.Contains("As you’ve bought a Tracked 24 item", answers[start + 4]);
            // A Tracked 24 item is not dropped off at a post office.
            Assert.Equal(new[] { "Exeter Delivery Office", "Postbox, Cathedral Close", "Postbox, Bedford Street", "Parcel locker, Paris Street", "Parcel postbox, Sidwell Street" },
                Rows(answers[start + 8]));
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void AnAddressFoundInItsStreetsContainerReplacesTheAccountsAddressOnTheServer()
        {
            // The server is held here so the account's address can be read back after the change.
            using var server = SelveTor.Server.StandInServer.Start(DeviceProgram.Seed);
            var commands = AliceHome.Concat(new[]
            {
                "click tv_greeting", "row recycler_view 1", "row recycler_view 0",
                "type et_valitdation Cathedral", "click btn_find_address", "screen",
                "click ll_selector_card", "screen", "click ll_selector_card[1]", "screen", "click ll_selector_card", "screen",
                "row recycler_view_delivery_preferences 0", "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);
            var start = AliceHome.Length;

            // The first result is a container of many addresses (start + 6). The list it opens is
            // at + 8, where [1] picks the second card, and the chosen address is at + 10.
            Assert.Contains("#tv_address_2 \"Exeter EX1 1EZ - Many addresses\"", answers[start + 6]);
            Assert.Contains("#tv_address_1 \"6 Cathedral Close\"", answers[start + 8]);
            Assert.Contains("#tv_address_1 \"6 Cathedral Close\\nExeter\\nEX1 1EZ\"", answers[start + 10]);
            Assert.Contains("activity MyAccountAddressActivity", answers[start + 12]);
            Assert.Contains("#tv_property_name \"6 Cathedral Close\"", answers[start + 12]);
            var address = server.State.Users.Single(x => x.Email == "alice@example.com").Addresses.Single();
            Assert.Equal(("6", "Cathedral Close", "EX1 1EZ"), (address.PropertyNumber, address.Street, address.PostCode));
            // The found address's delivery point allows a safe place.
            Assert.Equal(("1B", true, "50.7227"), (address.Dps, address.DpsFlag, address.Latitude));
            // answers[start + 14] is the page opened by the first delivery preference.
            Assert.Contains("activity DeliveryPreferencesSafeplaceActivity", answers[start + 14]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
