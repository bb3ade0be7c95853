/*
 * Builds the JSON request body that sets a delivery option on one item. CreateModel wraps option
 * details, address and safe-place details in an option request with a fixed requesting channel. It
 * puts that request with the reference number and postcode into a mail-piece object, then wraps
 * that in the top-level body. Each type takes its values through its constructor, and
 * Newtonsoft.Json writes them under the lowercase keys in the attributes. With default serializer
 * settings, a null argument is written as a JSON null.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryInflightOptionsBodyModel
    {
        [JsonProperty(PropertyName = "mailPieces")]
        public RIOptionsPostMailpieces MailPieces { get; set; }

        public RedeliveryInflightOptionsBodyModel(RIOptionsPostMailpieces MailPieces)
        {
            this.MailPieces = MailPieces;
        }

        /// <summary>
        /// The reference number becomes mailPieceId and the postcode becomes destinationPostCode;
        /// inputs "AB123" and "AB1 2CD" give
        /// {"mailPieces":{"mailPieceId":"AB123","destinationPostCode":"AB1
        /// 2CD","optionRequest":{...}}}.
        /// </summary>
        public static RedeliveryInflightOptionsBodyModel
        CreateModel(string referenceNumber, string postcode,
                RIOptionsPostOptionDetails optionDetails,
                RIOptionsPostAddress address,
                RIOptionsPostSafeplaceDetails safeplaceDetails)
        {
            // Every body built here carries this same literal channel, so callers cannot choose
            // it.
            RIOptionsPostOptionRequest optionRequest = new RIOptionsPostOptionRequest("RMAPP", optionDetails, address, safeplaceDetails);

            return new RedeliveryInflightOptionsBodyModel(new RIOptionsPostMailpieces(referenceNumber, postcode, optionRequest));
        }
    }

    public class RIOptionsPostMailpieces
    {
        [JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "destinationPostCode")]
        public string DestinationPostCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionRequest")]
        public RIOptionsPostOptionRequest OptionRequest { get; set; }

        public RIOptionsPostMailpieces(string MailPieceId, string DestinationPostCode, RIOptionsPostOptionRequest OptionRequest)
        {
            // The parameters share the property names, so this. is needed to set the property
            // rather than reassign the parameter to itself.
            this.MailPieceId = MailPieceId;
            this.DestinationPostCode = DestinationPostCode;
            this.OptionRequest = OptionRequest;
        }
    }

    public class RIOptionsPostOptionRequest
    {
        [JsonProperty(PropertyName = "requestingChannel")]
        public string RequestingChannel { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionDetails")]
        public RIOptionsPostOptionDetails OptionDetails { get; set; }

        [JsonProperty(PropertyName = "address")]
        public RIOptionsPostAddress Address { get; set; }

        [JsonProperty(PropertyName = "safePlaceDetails")]
        public RIOptionsPostSafeplaceDetails SafePlaceDetails { get; set; }

        public RIOptionsPostOptionRequest(string RequestingChannel, RIOptionsPostOptionDetails OptionDetails, RIOptionsPostAddress Address, RIOptionsPostSafeplaceDetails SafePlaceDetails)
        {
            // Stores the four arguments as given, with no null or empty checks.
            this.RequestingChannel = RequestingChannel;
            this.OptionDetails = OptionDetails;
            this.Address = Address;
            this.SafePlaceDetails = SafePlaceDetails;
        }
    }
}
