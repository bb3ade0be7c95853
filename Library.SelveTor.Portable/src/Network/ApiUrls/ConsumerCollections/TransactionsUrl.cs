namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class TransactionsUrl : BaseUrl
    {
        public static string Get()
        {
            // Purchase history sits under BuyAndPrint on the SelveTor host, not collections.
            return $"{GetSelveTorUrl()}/BuyAndPrint/transactions/items";
        }
    }
}
