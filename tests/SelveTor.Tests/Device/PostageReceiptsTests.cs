using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Paper postage receipts in the sending history, typed on the device with README's seed, as a signed-in user.
    /// </summary>
    public class PostageReceiptsTests : DeviceTest
    {
        [Fact]
        public void AReceiptPhotographedAndNamedIsListedRenamedAndDeleted()
        {
            // Each index is taken right after its block's last screen is added, so answers[index]
            // is that screen's answer.
            var commands = new List<string>(AliceHome)
            {
                "click footer_more", "click LinearLayoutMyPostageReceipts", "click btn_tab_postage_receipts",
                "click btn_add_receipt", "click btn_save", "screen"
            };
            // Saving before a name is typed asks for one, and button1 dismisses it.
            var emptyName = commands.Count;
            commands.AddRange(new[] { "click button1", "type et_name Parcel to Ben", "click btn_save", "screen" });
            var listed = commands.Count;
            commands.AddRange(new[] { "row recycler_view_receipts 0", "type et_name Parcel to Ben, March", "click btn_rename", "back", "screen" });
            var renamed = commands.Count;
            commands.AddRange(new[] { "row recycler_view_receipts 0", "screen" });
            var opened = commands.Count;
            commands.AddRange(new[] { "click btn_delete", "click button1", "screen" });

            var answers = Run(commands.ToArray());

            Assert.Contains("Give this receipt a meaningful name", answers[emptyName]);
            Assert.Contains("#textviewPaperReceiptName \"Parcel to Ben\"", answers[listed]);
            Assert.Contains("#textviewPaperReceiptName \"Parcel to Ben, March\"", answers[renamed]);
            Assert.Contains("activity PostageReceiptsResultActivity", answers[opened]);
            // The camera app's photo, kept with the receipt.
            Assert.Contains("#iv_receipt bitmap 640x480", answers[opened]);
            // commands.Count is the last screen, after the delete is confirmed.
            Assert.Contains("activity MyHistoryActivity", answers[commands.Count]);
            Assert.DoesNotContain("paper_receipt_item_Root", answers[commands.Count]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
