using SelveTor.Server;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Parcel collections on the device from README's start, as alice: booking one from the home's card, paying for
    /// it, leaving it, and looking up, amending and cancelling the collections booked.
    /// </summary>
    public class CollectionsTests : DeviceTest
    {
        private static readonly string[] LogIn = AliceHome.Concat(new[] { "row recycler_view_home_cards 5", "click button_book_a_collection" }).ToArray();

        /// <summary>From the reference typed on the start of the booking to its checkout, with all boxes ticked.</summary>
        private static string[] ToCheckout(string reference) => new[]
        {
            "type et_search_barcode " + reference,
            "click button_search_barcode",
            "click et_weight_picker",
            "click button_ok",
            "row rv_weight_items 2",
            "click button_continue",
            "click button_continue",
            "click button_find",
            "type et_valitdation EX1 1EZ",
            "click btn_find_address",
            "click ll_selector_card",
            "click ll_selector_card",
            "type et_sender_name Alice Archer",
            "click button_continue",
            "row recyclerViewTimeSlots 1",
            "click button_continue",
            "click but_continue",
            "click button_continue",
            "click but_continue",
            "check cbCAgree1",
            "check cbPersonalCustomerTermsAndConditions",
            "check cbCAgree4"
        };

        [Fact]
        public void FreeCollectionIsBookedToItsConfirmationAndListedInMyCollections()
        {
            var booked = LogIn.Length + ToCheckout(string.Empty).Length;
            var answers = DeviceProgram.Run(deviceDirectory, LogIn.Concat(ToCheckout("PC100000001GB")).Concat(new[]
            {
                "click buttonBuyNow",
                "screen",
                "click bt_next",
                "screen",
                "back",
                "click button_view_your_collections",
                "screen"
            }).ToArray());

            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
            Assert.Contains("activity ConsumerCollectionResultActivity", answers[booked + 2]);
            Assert.Contains("\"A confirmation was sent to alice@example.com\"", answers[booked + 2]);
            Assert.Contains("activity ConsumerCollectionsConfirmationActivity", answers[booked + 4]);
            Assert.Contains("#tv_collection_referenceId \"CCAB0000000104\"", answers[booked + 4]);
            Assert.Contains("\"PC100000001GB\"", answers[booked + 4]);
            Assert.Contains("#tv_address \"4 Cathedral Close\\nExeter\\nEX1 1EZ\"", answers[booked + 4]);
            Assert.Contains("#btn_cancel", answers[booked + 4]);
            Assert.Contains("activity ConsumerCollectionsMyCollectionsActivity", answers[booked + 7]);
            Assert.Contains("#barcode_title \"CCAB0000000104\"", answers[booked + 7]);
            Assert.Contains("#barcode_title \"CCAB0000000101\"", answers[booked + 7]);
        }

        /// <summary>A priced collection goes to the payment page, which answers unpaid unless the test's server pays.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task PricedCollectionIsBookedOnlyWhenThePaymentIsTaken(bool paid)
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);
            server.State.PaymentsAnswerPaid = paid;

            var booked = LogIn.Length + ToCheckout(string.Empty).Length;
            var answers = DeviceProgram.Run(deviceDirectory, server.Url, LogIn.Concat(ToCheckout("PC100000002GB")).Concat(new[]
            {
                "click buttonBuyNow",
                "screen",
                "click bt_next",
                "screen"
            }).ToArray());
            var result = answers[booked + 2];
            var next = answers[booked + 4];

            Assert.Contains("activity ConsumerCollectionResultActivity", result);
            using var client = new HttpClient();
            var collection = await client.GetStringAsync(server.Url + "/api/v1/collections/CCAB0000000104");
            Assert.Contains(paid ? "\"collectionStatus\":\"OrderPlaced\"" : "\"collectionStatus\":\"Pending\"", collection);
            if (paid)
            {
                Assert.Contains("\"A confirmation was sent to alice@example.com\"", result);
                Assert.Contains("activity ConsumerCollectionsConfirmationActivity", next);
                Assert.Contains("#tv_collection_total_price \"£0.72\"", next);
            }
            else
            {
                Assert.Contains("Your payment has been refused.", result);
                Assert.Contains("#bt_next \"Try again\"", result);
                Assert.Contains("activity ConsumerCollectionsCheckoutActivity", next);
            }
        }

        [Fact]
        public void UnknownReferenceShowsTheServersErrorAndLeavingTheBasketAsksWhy()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);

            var answers = DeviceProgram.Run(deviceDirectory, server.Url, LogIn.Concat(new[]
            {
                "type et_search_barcode ZZ999999999GB",
                "click button_search_barcode",
                "screen",
                "click button1",
                "type et_search_barcode PC100000001GB",
                "click button_search_barcode",
                "click et_weight_picker",
                "click button_ok",
                "row rv_weight_items 0",
                "click button_continue",
                "back",
                "screen",
                "row recycler_view 3",
                "screen"
            }).ToArray());

            Assert.Contains("Sorry, we can't find an item with the reference ZZ999999999GB.", answers[LogIn.Length + 3]);
            Assert.DoesNotContain("#ll_weight_categories", answers[LogIn.Length + 3]);
            Assert.Contains("dialog BottomSheetDialog", answers[LogIn.Length + 12]);
            Assert.Contains("activity ConsumerCollectionsActivity", answers[LogIn.Length + 14]);
            var answer = Assert.Single(server.State.SurveyResponses);
            Assert.Equal(4, answer.SurveyOptionId);
            Assert.Equal("BookCollection.ItemsSummaryDetails", answer.PageName);
        }

        /// <summary>An item that can't be collected, looked up after one that can, leaves no weights to go on with.</summary>
        [Fact]
        public void AnIneligibleItemAfterAnEligibleOneLeavesNoWeightsToContinueWith()
        {
            var answers = Run(LogIn.Concat(new[]
            {
                "type et_search_barcode PC100000001GB",
                "click button_search_barcode",
                "click et_weight_picker",
                "click button_ok",
                "row rv_weight_items 0",
                "type et_search_barcode PC100000006GB",
                "click button_search_barcode",
                "screen"
            }).ToArray());

            Assert.Contains("#tv_error_message \"Sorry this item is not eligible for collection\"", answers[LogIn.Length + 8]);
            Assert.DoesNotContain("#button_continue", answers[LogIn.Length + 8]);
        }

        /// <summary>An item's weight changed and then left with Back stays as it was booked in the basket.</summary>
        [Fact]
        public void AnEditLeftWithBackKeepsTheItemAsItWas()
        {
            var toBasket = ToCheckout("PC100000001GB").Take(6).ToArray();
            var answers = Run(LogIn.Concat(toBasket).Concat(new[]
            {
                "click btn_accounts_list_edit",
                "click et_weight_picker",
                "row number_picker 3",
                "click button_ok",
                "back",
                "click button1",
                "click btn_accounts_list_edit",
                "screen"
            }).ToArray());

            Assert.Contains("#et_weight_picker \"0 - 100 gms\"", answers[LogIn.Length + toBasket.Length + 8]);
        }

        /// <summary>The safe place typed for Other is the one booked, though another was picked and then Other again.</summary>
        [Fact]
        public void ASafePlaceTypedForOtherIsKeptWhenOtherIsPickedAgain()
        {
            var toSafePlace = ToCheckout("PC100000001GB").TakeWhile(x => x != "click but_continue").ToArray();
            var answers = Run(LogIn.Concat(toSafePlace).Concat(new[]
            {
                "click pickerSafePlace",
                "row number_picker 6",
                "click button_ok",
                "type etOtherSafePlace Behind the bins",
                "click pickerSafePlace",
                "row number_picker 1",
                "click button_ok",
                "click pickerSafePlace",
                "row number_picker 6",
                "click button_ok",
                "click but_continue",
                "click button_continue",
                "screen"
            }).ToArray());

            var summary = answers[LogIn.Length + toSafePlace.Length + 13];
            Assert.Contains("activity ConsumerCollectionsSummaryActivity", summary);
            Assert.Contains("\"Behind the bins\"", summary);
        }

        /// <summary>
        /// More's View your collections finds a collection by its reference; a collection whose day has come shows no
        /// amend or cancel, a later one is cancelled.
        /// </summary>
        [Fact]
        public void CollectionIsCancelledUntilItsCollectionDay()
        {
            var answers = DeviceProgram.Run(deviceDirectory, LogIn.Take(AliceHome.Length).Concat(new[]
            {
                "click footer_more",
                "click LinearLayoutMyCollection",
                "type etSearchCollection CCAB0000000102",
                "click buttonContinue",
                "screen",
                "back",
                "type etSearchCollection CCAB0000000101",
                "click buttonContinue",
                "click btn_cancel",
                "click button1",
                "screen",
                "click button1",
                "screen"
            }).ToArray());

            Assert.Contains("#tv_cutoff_time_info", answers[AliceHome.Length + 5]);
            Assert.DoesNotContain("#btn_cancel", answers[AliceHome.Length + 5]);
            Assert.Contains("\"Your collection has been cancelled\"", answers[AliceHome.Length + 11]);
            Assert.Contains("#tv_collection_status \"Cancelled\"", answers[AliceHome.Length + 13]);
            Assert.DoesNotContain("#btn_amend", answers[AliceHome.Length + 13]);
        }
    }
}
