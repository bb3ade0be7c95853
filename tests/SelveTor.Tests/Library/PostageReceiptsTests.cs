using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class PostageReceiptsTests : DeviceScope
    {
        private readonly KeyChainHelper keyChain = new KeyChainHelper();
        private readonly SqlMyProofsOfPosting table;

        // Made after the base constructor, so that the table opens this test's empty file.
        public PostageReceiptsTests()
        {
            table = new SqlMyProofsOfPosting();
        }

        /// <summary>
        /// The table filters by the "guid" value in the key chain, so writing it switches the
        /// current user.
        /// </summary>
        private List<string> NamesOf(string guid)
        {
            keyChain.AddKeyChainValue("guid", guid);
            return table.GetItemsOrdered(null).Select(x => x.Name).ToList();
        }

        [Fact]
        public void EachUserListsOnlyTheirOwnReceiptsNewestFirst()
        {
            keyChain.AddKeyChainValue("guid", "alice");
            // The owner is taken from the key chain at insert time.
            table.InsertEntry(null, "Alice 1", new byte[] { 1 });
            keyChain.AddKeyChainValue("guid", "ben");
            table.InsertEntry(null, "Ben 1", null);
            keyChain.AddKeyChainValue("guid", "alice");
            table.InsertEntry(null, "Alice 2", null);

            Assert.Equal(new[] { "Alice 2", "Alice 1" }, NamesOf("alice"));
            Assert.Equal(new[] { "Ben 1" }, NamesOf("ben"));
            // GetItems is not filtered by user: "Alice 1" is found while "ben" is current.
            Assert.Equal(new byte[] { 1 }, table.GetItems().Single(x => x.Name == "Alice 1").Image);
        }

        [Fact]
        public void TheThirtyFirstReceiptOfAUserDropsTheirOldestOnly()
        {
            keyChain.AddKeyChainValue("guid", "ben");
            table.InsertEntry(null, "Ben 1", null);
            keyChain.AddKeyChainValue("guid", "alice");
            // 31 inserts keep 30. "Alice 1" goes, and Ben's single row is untouched, so the cap
            // counts per user.
            for (var i = 1; i <= 31; i++)
            {
                table.InsertEntry(null, "Alice " + i, null);
            }

            var alice = NamesOf("alice");
            Assert.Equal(30, alice.Count);
            Assert.Equal("Alice 31", alice.First());
            Assert.Equal("Alice 2", alice.Last());
            Assert.Equal(new[] { "Ben 1" }, NamesOf("ben"));
        }
    }
}
