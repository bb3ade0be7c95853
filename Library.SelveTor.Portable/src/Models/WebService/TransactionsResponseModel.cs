/*
 * Transaction response: the transaction identifier, the hosted payment URL and a payment code, all
 * as strings.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TransactionsResponseModel
    {
        [JsonProperty("transactionIdentifier")]
        public string TransactionIdentifier { get; set; }

        [JsonProperty("hostedPaymentUrl")]
        public string HostedPaymentUrl { get; set; }


        [JsonProperty("paymentCode")]
        public string PaymentCode { get; set; }

    }
}
