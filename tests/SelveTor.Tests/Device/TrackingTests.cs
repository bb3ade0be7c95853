using SelveTor.Server;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Tracking an item on the device as README's Start section runs it, with the seed's items: a guest's tracking,
    /// the not-found path, a delivery change and a push message.
    /// </summary>
    public class TrackingTests : DeviceTest
    {
        /// <summary>
        /// The first guest card opens tracking.
        /// </summary>
        private static readonly string[] GuestTracking = GuestHome.Append("row recycler_view_guest_cards 0").ToArray();


        [Fact]
        public void GuestTracksASeedItemAndSeesItsEventsAndASignatureNeedsThePostcode()
        {
            var commands = GuestTracking.Concat(new[]
            {
                "type input TT123456785GB",
                "click track_bt",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            // Answer(k) is answers[commands.Length - k], the answer to the command k + 1 places
            // from the end. Answer(0) is the final "screen".
            string Answer(int fromEnd) => answers[commands.Length - fromEnd];

            var result = Answer(0);
            Assert.Contains("activity TrackAnItemResultActivity", result);
            Assert.Contains("#text_view_status_description \"Delivered\"", result);
            Assert.Contains("#text_view_event_name \"Delivered\"", result);
            Assert.Contains("#text_view_event_name \"Received at sorting office\"", result);
            Assert.Contains("#text_view_location \"Mount Pleasant Mail Centre\"", result);
            // No postcode was given, so no proof of delivery is expected on the result.
            Assert.DoesNotContain("Proof of delivery", result);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void AnEmptyFieldIsRefusedAndAnUnknownReferenceHasNoTrackingYet()
        {
            var commands = GuestTracking.Concat(new[]
            {
                "click track_bt",
                "screen",
                "click button1",
                "type input ZZ000000000GB",
                "click track_bt",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            string Answer(int fromEnd) => answers[commands.Length - fromEnd];

            // Answer(4) is the "screen" after Track is tapped with the field empty.
            Assert.Contains("Please enter a SelveTor tracking reference number", Answer(4));
            Assert.Contains("activity TrackAnItemSqlResultActivity", Answer(0));
            // An unknown reference opens its own result page rather than an error.
            Assert.Contains("#textview_message \"We don't have any information about ZZ000000000GB yet.\"", Answer(0));
        }

        [Fact]
        public void APassportApplicationsDocumentsAreShownOnlyForItsPostcode()
        {
            var commands = GuestTracking.Concat(new[]
            {
                "type input 3F9A1C7B2D4",
                "click track_bt",
                "screen",
                "type edittext_postcode SW1A 1AA",
                "click button_next",
                "screen",
                "click button1",
                "type edittext_postcode N1 9GU",
                "click button_next",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            string Answer(int fromEnd) => answers[commands.Length - fromEnd];

            // This reference leads to the postcode check at Answer(7). SW1A 1AA is refused at
            // Answer(4), and N1 9GU then opens the documents.
            Assert.Contains("activity TrackAnItemVerifyTorvevioActivity", Answer(7));
            Assert.Contains("The postcode doesn't match the application.", Answer(4));
            Assert.Contains("activity TrackAnItemTorvevioActivity", Answer(0));
            Assert.Contains("#text_torvevio_document_type \"New passport\"", Answer(0));
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void TwoTrackedItemsDeletedAtOnceBothLeaveTheHistory()
        {
            // The server is held here so Alice's history can be counted after the delete.
            using var server = StandInServer.Start(DeviceProgram.Seed);
            var commands = AliceHome.Concat(new[]
            {
                "click footer_track_an_item",
                "click btnClose",
                "click ll_view_track_an_item_card",
                "click delete_item",
                "check checkbox[0]",
                "check checkbox[1]",
                "click btn_delete",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);

            // checkbox[0] and checkbox[1] are the rows of RT987654325GB and TT123456785GB, while
            // LX555000111GB stays.
            var list = answers[commands.Length];
            Assert.Contains("#tv_MailpieceID \"LX555000111GB\"", list);
            Assert.DoesNotContain("RT987654325GB", list);
            Assert.DoesNotContain("TT123456785GB", list);
            var alice = server.State.Users.Single(x => x.Email == "alice@example.com").Guid;
            // The count is taken on the server, so the delete must reach it, not just leave the
            // screen. Five rows remain for Alice.
            Assert.Equal(5, server.State.TrackingHistory.Count(x => x.UserGuid == alice));
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void ASafePlaceChosenInFlightEndsOnTheThankYouAndStaysOnTheItem()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);
            var commands = GuestTracking.Concat(new[]
            {
                "type input RT987654325GB",
                "click track_bt",
                "row rv_options_list 1",
                "type edittext_postcode SW1A 1AA",
                "click button_next",
                "screen",
                "click button1",
                "type edittext_postcode EC1A 1BB",
                "click button_next",
                "row recycler_view_main 2",
                "click buttonClose",
                "click picker_safe_place",
                "click button_ok",
                "type edittext_instructions Behind the blue gate",
                "click button_confirm",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);
            string Answer(int fromEnd) => answers[commands.Length - fromEnd];

            // Answer(10) is the "screen" after SW1A 1AA is refused. EC1A 1BB is then accepted.
            Assert.Contains("That postcode doesn't match the address the item is going to.", Answer(10));
            var thankYou = Answer(0);
            Assert.Contains("activity RedeliveryInflightThankYouActivity", thankYou);
            Assert.Contains("#textview_safeplace_location \"Porch\"", thankYou);
            Assert.Contains("#textview_instructions_message \"Behind the blue gate\"", thankYou);

            // The server keeps the item's last option request. The "Porch" shown is sent as
            // location code PRCH.
            var chosen = server.State.Items["RT987654325GB"].DeliveryChange.LastOptionRequest;
            Assert.Equal("INFChooseASafePlace", chosen.OptionDetails.OptionType);
            Assert.Equal("PRCH", chosen.SafePlaceDetails.LocationCode);
            // Only the date is compared: the safe place is requested for the next day.
            Assert.Equal(DateTime.Today.AddDays(1), chosen.OptionDetails.RequestedActionDateTime.Date);
        }

        [Fact]
        public void ASignedInDeviceIsRegisteredAndAPushedMessageOpensTheItemsTracking()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);
            var commands = AliceHome.Concat(new[]
            {
                "push RT987654325GB",
                "screen",
                "row notifications 0",
                "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);
            string Answer(int fromEnd) => answers[commands.Length - fromEnd];

            // Answer(2) is the "screen" after the push. The notification names the item.
            Assert.Contains("notification 0 \"Track an item\" \"RT987654325GB\"", Answer(2));
            Assert.Contains("activity TrackAnItemResultActivity", Answer(0));
            Assert.Contains("#text_view_mail_piece_id \"RT987654325GB\"", Answer(0));

            var alice = server.State.Users.Single(x => x.Email == "alice@example.com").Guid;
            var device = Assert.Single(server.State.PushDevices.Values);
            Assert.Equal(alice, device.UserGuid);
            // The device registration is recorded with the HTTP method it came by.
            Assert.Equal("POST", device.ReportedMethod);
            // PushSubscriptions is keyed by the user's guid, then by item number.
            Assert.Contains("RT987654325GB", server.State.PushSubscriptions[alice].Keys);
        }
    }
}
