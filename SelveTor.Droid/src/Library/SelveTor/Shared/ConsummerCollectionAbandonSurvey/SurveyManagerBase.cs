/*
 * Collects one answer to a fixed abandon-survey question and posts it along with device and page
 * details. Subclasses supply the platform values through the abstract members: version, screen
 * size, platform, raw last page name, an HttpClient and the helper model. SubmitOptionAsync
 * gathers these into a SurveyRequestModel, translates the page name through MapLastPageName and
 * hands the request to a new survey client. The choices come from GetOptions, and their fixed ids
 * line up with GetOtherOptionId. SurveyEnabled stays false until Init is called.
 */
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Survey;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Shared.ConsummerCollectionAbandonSurvey
{
    /// <summary>
    /// One selectable survey answer. Its Id is what SubmitOptionAsync sends as SurveyOptionId, and
    /// RequireText is set only on the "Other" entry.
    /// </summary>
    public class SurveyOption
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public bool RequireText { get; set; }
    }

    public abstract class SurveyManagerBase {
        /// <summary>
        /// The private setter leaves Init as the only way for outside code to change this.
        /// </summary>
        public bool SurveyEnabled { get; private set; } = false;

        public string QuestionText { get; } = "It looks like you've not completed your booking! To help us improve our journey, could you let us know why?";

        public void Init(bool enabled)
        {
            SurveyEnabled = enabled;
        }

        /// <summary>
        /// Builds the request from the abstract hooks at call time, so values such as the last page
        /// reflect the moment of submission. Notes may be null and are passed through unchanged as
        /// FreeTextAnswer.
        /// </summary>
        public Task SubmitOptionAsync(int optionId, string notes = null)
        {

            var surveyRequest = new SurveyRequestModel
            {
                ApplicationVersion = GetAppVersion(),
                DeviceScreenSize = GetScreenSize(),
                PageName = MapLastPageName(GetLastPageName()),
                Platform = GetPlatform(),
                FreeTextAnswer = notes,
                SurveyOptionId = optionId
            };
            // Each submission makes a new client from the subclass's helper model and HttpClient.
            // The task is returned without being awaited, so any failure surfaces to whoever
            // awaits the result.
            var client = new HttpClientRequestJourneyAbandonSurvey(GetHttpHelperModel(), GetHttpClient());
            return client.SubmitSurveyResponseAsync(surveyRequest);
        }

        public List<SurveyOption> GetOptions()
        {
            // Builds a new list on every call, so a caller can change it without affecting later
            // calls.
            return new List<SurveyOption>
            {
                new SurveyOption { Id = 1, Text = "I don't have a label" },
                new SurveyOption { Id = 2, Text = "I was just checking the price" },
                new SurveyOption { Id = 3, Text = "I don't have a printer" },
                new SurveyOption { Id = 4, Text = "It's too confusing" },
                new SurveyOption { Id = 5, Text = "I don't have a tracking number" },
                new SurveyOption { Id = 6, Text = "Other (please specify)",  RequireText = true},
            };
        }

        /// <summary>
        /// Id 7 has no entry in GetOptions, so it is never listed as a choice, but it can still be
        /// passed to SubmitOptionAsync.
        /// </summary>
        public int GetDeclinedOptionId()
        {
            return 7;
        }

        /// <summary>
        /// Must stay equal to the Id of the RequireText entry in GetOptions, which is 6.
        /// </summary>
        public int GetOtherOptionId()
        {
            return 6;
        }

        public abstract string GetAppVersion();
        public abstract string GetScreenSize();
        public abstract HttpClient GetHttpClient();
        public abstract HttpHelperModel GetHttpHelperModel();
        public abstract string GetPlatform();
        public abstract string GetLastPageName();
        public abstract bool IsFromSendItem();

        /// <summary>
        /// Translates a raw platform page name into the reported name. Case labels are grouped so
        /// that several raw names share one result, mostly prefixed with "BookCollection."; for
        /// example, "ConsumerCollection5DateVC" gives "BookCollection.ChooseDate". An unknown or
        /// null name falls to default and leaves pageName empty.
        /// </summary>
        public string MapLastPageName(string platformPageName)
        {
            var sendItem = "SendItem";
            var barcodeCollection = "BookCollection";
            var pageName = "";
            switch (platformPageName)
            {
                case "ConsumerCollectionResultActivity":
                case "ConsumerCollection11PaymentResultVC":
                    pageName = barcodeCollection + ".UnsuccessfulPaymentResult";
                    break;
                case "ConsumerCollectionsWeightActivity":
                case "ConsumerCollection2WeightVC":
                    pageName = barcodeCollection + ".EnterReferenceNumber";
                    break;
                case "ConsumerCollectionsItemsSummaryActivity":
                case "ConsumerCollection8SummaryConfirmationVC":
                    pageName = barcodeCollection + ".ItemsSummaryDetails";
                    break;
                case "ConsumerCollectionsDateActivity":
                case "ConsumerCollection5DateVC":
                    pageName = barcodeCollection + ".ChooseDate";
                    break;
                case "ConsumerCollectionsCheckoutActivity":
                case "ConsumerCollection9CheckoutVC":
                    pageName = barcodeCollection + ".CheckoutDetails";
                    break;
                case "ConsumerCollectionsAnimalHazardActivity":
                case "ConsumerCollection7PetVC":
                    pageName = barcodeCollection + ".AnimalHazard";
                    break;
                case "ConsumerCollectionsSafePlaceActivity":
                case "ConsumerCollection6SafeplaceVC":
                    pageName = barcodeCollection + ".ChooseSafePlace";
                    break;
                case "ConsumerCollectionsAddressActivity":
                case "ConsumerCollection4AddressVC":
                    pageName = barcodeCollection + ".EnterAddress";
                    break;
                case "FindPostcodeAddressActivity":
                case "FindPostcodeAddressVC":
                    pageName = barcodeCollection + ".AddressSearch";
                    break;
                case "ConsumerCollectionsSummaryActivity":
                case "ConsumerCollection3SummaryVC":
                    pageName = barcodeCollection + ".BasketSummary";
                    break;
                // This pair is the only one reported without the "BookCollection." prefix.
                case "SendAnItemSummaryActivity":
                case "SendAnItemStep8SummaryVC":
                    pageName = "BasketSummary";
                    break;
                case "ConsumerCollectionsWorldPayActivity":
                case "ConsumerCollection10WorldPayVC":
                    pageName = barcodeCollection + ".CheckoutPaymentMethod";
                    break;
                case "PersonalCustomersTermsAndConditionsActivity":
                case "ConsumerCollectionsTermsAndConditionsActivity":
                    pageName = barcodeCollection + ".TermsAndConditionsInfo";
                    break;
                case "ProhibitedActivity":
                    pageName = barcodeCollection + ".ProhibitedItemsInfo";
                    break;
                case "ParcelSizesActivity":
                    pageName = barcodeCollection + ".ParcelSizeInfo";
                    break;
                default: break;
            }
            // The prefix is added after the switch, so it also applies to unknown names. With
            // IsFromSendItem true, "ConsumerCollection5DateVC" gives
            // "SendItem.BookCollection.ChooseDate" and an unknown name gives "SendItem.".
            if (IsFromSendItem())
                return sendItem + "." + pageName;
            return pageName;
        }
    }
}
