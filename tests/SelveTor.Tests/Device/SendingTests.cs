using SelveTor.Server;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Sending an item, the sending history and proof of posting, typed on the device against the app's servers with
    /// README's seed, as a signed-in user.
    /// </summary>
    public class SendingTests : DeviceTest
    {
        /// <summary>From the Send tab to the payment page: a Tracked 48 small parcel of 500 g for Ben, from and billed to Alice.</summary>
        private static readonly string[] SendToPayment =
        {
            "click footer_send_an_item", "row ll_weights 2", "click button_continue", "row ll_package_formats 1", "click button_continue",
            "row ll_services 2", "click button_continue",
            "click button_find", "type et_valitdation LS1 6DT", "click btn_find_address", "click ll_selector_card", "click ll_selector_card",
            "type edit_text_recipient_first_name Ben", "type edit_text_recipient_last_name Okafor", "click button_next",
            "click button_find", "type et_valitdation SE1 9PX", "click btn_find_address", "click ll_selector_card", "click ll_selector_card",
            "type edit_text_recipient_first_name Alice", "type edit_text_recipient_last_name Morgan",
            "type edit_text_recipient_email_address alice@example.com", "click button_next",
            "check cb_copy_address", "click button_next", "click button_no", "click button_confirm", "check cb_terms", "click button_pay"
        };

        [Fact]
        public void NativeSendEndsOnTheRefusedPaymentsMessageAndItsTryAgain()
        {
            var commands = AliceHome.Concat(SendToPayment).ToList();
            // A phone number with letters is refused by the recipient's own check first.
            var recipientConfirm = commands.IndexOf("click button_next");
            commands.InsertRange(recipientConfirm, new[] { "type edit_text_recipient_phone_number 07abc", "click button_next", "screen", "click button1", "type edit_text_recipient_phone_number 07700900123" });
            commands.AddRange(new[] { "screen", "click bt_next", "screen" });

            var answers = DeviceProgram.Run(deviceDirectory, commands.ToArray());
            // answers[last] is the answer to the final "screen". answers[last - 2] is the "screen"
            // before "click bt_next", which shows the payment result.
            var last = commands.Count;
            var all = string.Join("\n", answers);

            // The inserted "screen" is the third new command, so its answer is
            // answers[recipientConfirm + 3].
            Assert.Contains("Please enter a valid phone number", answers[recipientConfirm + 3]);
            Assert.Contains("ButtonSecondary \"Tracked 48 - £3.99\"", all);
            Assert.Contains("activity SendAnItemPaymentResultActivity", answers[last - 2]);
            Assert.Contains("Your payment has been refused.", answers[last - 2]);
            Assert.Contains("#bt_next \"Try again\"", answers[last - 2]);
            Assert.Contains("activity SendAnItemConfirmActivity", answers[last]);
            Assert.DoesNotContain("the app threw", all);
        }

        [Fact]
        public void WithThePaymentPaidTheOrderConfirmationGivesTheLabelOfTheShipment()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);
            // This is set before the app runs, so payment is answered as paid rather than refused.
            server.State.PaymentsAnswerPaid = true;

            var commands = AliceHome.Concat(SendToPayment).Concat(new[] { "screen", "click bt_next", "screen", "row rv_shipping_option 0", "screen" }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);
            var last = commands.Length;
            var all = string.Join("\n", answers);

            // Five commands are appended. answers[last - 4] is the payment result, answers[last -
            // 2] the page after bt_next, and answers[last] the screen after the first shipping
            // option.
            Assert.Contains("Your payment has been authorised", answers[last - 4]);
            Assert.Contains("activity SendAnItemOrderConfirmationActivity", answers[last - 2]);
            Assert.Contains("\"Get your QR code to scan\"", answers[last - 2]);
            Assert.Contains("Your phone might not support PDF", answers[last]);
            Assert.DoesNotContain("the app threw", all);

            // The label the server made for the paid shipment is kept on the phone.
            var label = File.ReadAllText(Path.Combine(deviceDirectory, "external-cache", "ShippingLabel.pdf"));
            Assert.StartsWith("%PDF", label);
            Assert.Contains("To: Ben Okafor, 14 Market Street, Leeds, LS1 6DT", label);
            // Shipments held by the seed's orders are left out, leaving the one this payment
            // created.
            var seedShipments = server.State.Sending.Orders.SelectMany(x => x.Shipments).ToList();
            var shipment = Assert.Single(server.State.Shipments.Values, x => !seedShipments.Contains(x));
            Assert.NotNull(shipment.PaidOn);
            // The tracking number is read from the server's shipment rather than written into the
            // test.
            Assert.Contains("Item: " + shipment.TrackingNumber, label);
        }

        [Fact]
        public void HistoryListsTheSeedOrdersAndGivesTheLabelOfTheFirst()
        {
            // answers[last - 2] is the history list. answers[last] is the screen after the first
            // order's "View label".
            var commands = AliceHome.Concat(new[] { "click footer_more", "click LinearLayoutMyPostageReceipts", "screen", "click order_history_label_item_button", "screen" }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, commands);
            var last = commands.Length;

            Assert.Contains("activity MyHistoryActivity", answers[last - 2]);
            Assert.Contains("#order_history_item_reference \"SLV482913\"", answers[last - 2]);
            Assert.Contains("#order_history_label_item_button \"View label\"", answers[last - 2]);
            Assert.Contains("#order_history_label_printed \"Add proof of postage\"", answers[last - 2]);
            Assert.Contains("#order_history_item_reference \"SLV417206\"", answers[last - 2]);
            Assert.Contains("#order_history_label_item_button \"Send similar item\"", answers[last - 2]);
            Assert.Contains("Your phone might not support PDF", answers[last]);
            // The PDF is written under the device folder's external-cache, where the test reads it
            // back.
            Assert.Contains("Item: TT900000019GB", File.ReadAllText(Path.Combine(deviceDirectory, "external-cache", "ShippingLabel.pdf")));
        }

        [Fact]
        public void ProofOfPostingFromTheLabelsAndThePostboxsBarcodesToTheCertificate()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);
            var shipment = server.State.Shipments["SHP90000001"];
            // The label barcode is built from the shipment and its sending service, so the scan
            // names TT900000019GB.
            var labelBarcode = shipment.LabelBarcode(server.State.SendingServiceOf(shipment));

            var commands = AliceHome.Concat(new[]
            {
                "row recycler_view_home_cards 3", "screen", "click btn_add_proof", "click btn_scan_postbox", "scan " + labelBarcode, "screen",
                "location 53.7965 -1.5478", "click btn_scan_postbox", "scan 102030A", "screen",
                "location 51.5035 -0.1195", "click btn_location_try_again", "screen", "click btn_submit", "screen", "click btn_certificate", "screen"
            }).ToArray();
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, commands);
            var last = commands.Length;
            var all = string.Join("\n", answers);

            // AliceHome.Length + k is the answer to the kth appended command. +2 is the landing,
            // +6 follows the label scan, +10 the Leeds scan, +13 the London retry, +15 the submit,
            // and last is the certificate.
            Assert.Contains("#tv_landing_message \"Use the app to get your proof\"", answers[AliceHome.Length + 2]);
            Assert.Contains("Parcel postbox location barcode\\nTT900000019GB", answers[AliceHome.Length + 6]);
            // Leeds is far from the London postbox: the location error; in London the postbox is confirmed.
            Assert.Contains("#ll_location_error", answers[AliceHome.Length + 10]);
            Assert.Contains("Parcel postbox, Belvedere Road, London, SE1 7PB\\nTT900000019GB", answers[AliceHome.Length + 13]);
            Assert.Contains("#tv_certificate_title \"Proof of postage pending\"", answers[AliceHome.Length + 15]);
            Assert.Contains("#tvProofOfPostageMailPieceid \"TT900000019GB\"", answers[last]);
            Assert.DoesNotContain("the app threw", all);
            // The scanned "102030A" is kept as "0000102030": the letter is dropped and the digits
            // are padded to ten.
            Assert.Equal("0000102030", server.State.Postings["TT900000019GB"].PostboxBarcode);
        }
    }
}
