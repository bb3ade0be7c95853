/*
 * Response from a send-an-item transaction call: its transaction identifier and the URL of the
 * hosted payment page.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class SendAnItemTransactionsModel
    {
        [JsonProperty(PropertyName = "transactionIdentifier")]
        public string TransactionIdentifier { get; set; }
        [JsonProperty(PropertyName = "hostedPaymentUrl")]
        public string HostedPaymentUrl { get; set; }
    }
}
