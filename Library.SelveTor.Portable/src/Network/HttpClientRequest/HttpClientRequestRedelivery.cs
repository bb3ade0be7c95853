/*
 * Submits a multi-step web form by scraping HTML pages and posting the form values back.
 * RedeliveryFirstLoad scrapes an initial page stream and hands its date options to the caller.
 * Each public step then fills a form model from the caller's RedeliveryModel, records the active
 * step and starts a POST through the base class. The base class calls CreateHttpResponseMessage to
 * build that step's request and passes a successful reply to GetResponseStringOK, which loads it
 * into the shared page scraper, scrapes the matching step model and reports through the step
 * interfaces. The scraped page and the form models are static, so the first load must run before
 * any step, and each step builds on the page left by the previous reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.SiteScraper.Builder;
using Library.SelveTor.Portable.SiteScraper.Models;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Uses the step type to keep a single request and response path while moving through step 1,
    /// an automatic post office lookup, step 2 and step 3.
    /// </summary>
    public class HttpClientRequestRedelivery : HttpClientRequestBase<RedeliveryModel>
    {
        #region Private Fields

        /// <summary>
        /// Static form models, shared by every instance, that keep their values between calls; the
        /// step methods remove optional keys before adding them back, so a field left out this time
        /// is not resent from an earlier call.
        /// </summary>
        private static readonly StepPostModel Step1 = new StepPostModel();
        private static readonly StepPostModel Step2 = new StepPostModel();
        private static readonly StepPostModel Step3 = new StepPostModel();
        private static readonly StepPostModel Step1PostOffice = new StepPostModel();

        /// <summary>
        /// Static scraper created by ScrapePage and reloaded with every reply; each step reads the
        /// current form_build_id from it, so it must hold the latest page before a step is built.
        /// </summary>
        private static PageScraper _scrapedPage;
        private IRedeliveryStepTwo _iRedeliveryStepTwo;
        private IRedeliveryStepThree _iRedeliveryStepThree;
        /// <summary>
        /// Chooses both the request body and URL in CreateHttpResponseMessage and the handling in
        /// GetResponseStringOK, so it has to be set before StartRequest runs.
        /// </summary>
        private RedeliveryStepType _redeliveryStepType;
        /// <summary>
        /// Kept only so CheckForPage1ErrorMessages can resubmit step 1 with the same input.
        /// </summary>
        private RedeliveryModel _redeliveryModel;

        /// <summary>
        /// Allows one automatic resubmission of step 1 when only the generic validation error comes
        /// back; it is cleared on that retry and stays false for the life of the instance.
        /// </summary>
        private bool _retryOnce = true;

        #endregion

        #region Constructor

        public HttpClientRequestRedelivery(INetworkAndHttpClient<RedeliveryModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The method is async void, so callers cannot await it and get results only through
        /// iRedeliveryStepOne or the failure callbacks. FinishedNetwork runs on every path because
        /// scraping errors are caught.
        /// </summary>
        public async void RedeliveryFirstLoad(Stream stream, IRedeliveryStepOne iRedeliveryStepOne)
        {
            _redeliveryStepType = RedeliveryStepType.Step1PageLoad;
            iNetworkAndHttpClient.StartedNetwork();

            // When there is no network, nothing is scraped and the previous scraped page, if any,
            // stays in place.
            if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
            {
                try
                {
                    // Scraping runs on a thread pool task; the date list is handed to the callback
                    // only after it has finished.
                    await Task.Run(() => ScrapePageFirstLoad(stream));
                    StepFirstGetDateOnCardList(iRedeliveryStepOne);
                }
                catch (System.Exception)
                {
                    FailedInterfaceSomethingWentWrong();
                }
            }
            else
            {
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet);
            }

            iNetworkAndHttpClient.FinishedNetwork();
        }

        /// <summary>
        /// Parses the whole page, then applies step model 0, which fills DateList with the date
        /// options read from the card.
        /// </summary>
        private void ScrapePageFirstLoad(Stream stream)
        {
            ScrapePage(stream);
            ScrapeStepModel(0);
        }

        /// <summary>
        /// Extract the Dates on the card from the model
        /// </summary>
        /// <param name="iRedeliveryStepOne"></param>
        private void StepFirstGetDateOnCardList(IRedeliveryStepOne iRedeliveryStepOne)
        {
            // Drops the placeholder option so the caller gets only real dates.
            _scrapedPage.DateList.Remove("Select date");

            // The keys are the display texts sent to the caller. RedeliveryStep1 later maps the
            // chosen key back to its value, so picking key K posts DateList[K] as
            // key[date_received].
            var list = new string[_scrapedPage.DateList.Count];
            _scrapedPage.DateList.Keys.CopyTo(list, 0);

            iRedeliveryStepOne?.DatesOnCard(list);
        }

        /// <summary>
        /// Stores the interface and model for the reply handling and for the single retry, then
        /// builds and sends the first form.
        /// </summary>
        public void RedeliveryStep1(RedeliveryModel redeliveryModel, IRedeliveryStepTwo iRedeliveryStepTwo)
        {
            _iRedeliveryStepTwo = iRedeliveryStepTwo;
            _redeliveryModel = redeliveryModel;

            // Starts from an empty retry date list so RedeliveryStep1PostOffice and
            // StepTwoGetReturnDateList see only the dates scraped from this reply.
            _scrapedPage.RetryDateList = new System.Collections.Generic.Dictionary<string, string>();
            _redeliveryStepType = RedeliveryStepType.Step1;

            // The form build id comes from the page loaded most recently, so each submission
            // echoes the id the last reply gave.
            Step1.FormId = _scrapedPage.ScrappedData["form_build_id"];
            Step1.AddFormValue("key[date_received]", _scrapedPage.DateList[redeliveryModel.DateOnCardKeyValue]);

            Step1.AddFormValue("key[name]", redeliveryModel.Name);
            Step1.AddFormValue("delivery_address[address][addressfield][company]", redeliveryModel.AddressCompany);
            Step1.AddFormValue("delivery_address[address][addressfield][flat_number]", redeliveryModel.AddressFlatNumber);
            Step1.AddFormValue("delivery_address[address][addressfield][building_name]", redeliveryModel.AddressBuildingName);
            Step1.AddFormValue("delivery_address[address][addressfield][building_number]", redeliveryModel.AddressBuildingNumber);
            // The building number goes under both the building_number and building_number_manual
            // keys.
            Step1.AddFormValue("delivery_address[address][addressfield][building_number_manual]", redeliveryModel.AddressBuildingNumber);
            Step1.AddFormValue("delivery_address[address][addressfield][street]", redeliveryModel.AddressStreet);
            Step1.AddFormValue("delivery_address[address][addressfield][street2]", redeliveryModel.AddressStreetTwo);
            Step1.AddFormValue("delivery_address[address][addressfield][town]", redeliveryModel.AddressTown);
            // Spaces are removed from the postcode, so "AB1 2CD" is posted as "AB12CD"; the same
            // value fills both postcode keys.
            Step1.AddFormValue("delivery_address[address][addressfield][postcode]", redeliveryModel.AddressPostcode.Replace(" ", string.Empty));
            Step1.AddFormValue("delivery_address[address][addressfield][uk_postcode]", redeliveryModel.AddressPostcode.Replace(" ", string.Empty));
            Step1.AddFormValue("delivery_address[address][addressfield][country]", "United Kingdom");

            // Every item type checkbox is cleared first, so types from an earlier call, including
            // the automatic retry, are sent again only if they are still in ItemTypeNameList.
            Step1.RemoveKey("your_item[item_type][item_type_name][Special Delivery]");
            Step1.RemoveKey("your_item[item_type][item_type_name][RM Tracked]");
            Step1.RemoveKey("your_item[item_type][item_type_name][Recorded Signed For]");
            Step1.RemoveKey("your_item[item_type][item_type_name][International Item]");
            Step1.RemoveKey("your_item[item_type][item_type_name][Letter]");
            Step1.RemoveKey("your_item[item_type][item_type_name][Packet]");
            Step1.RemoveKey("your_item[item_type][item_type_name][Perishable Item]");

            // An empty list sends item_type_known as empty text with no checkboxes. Otherwise it
            // sends "known" plus one checkbox per entry, so ["Letter","Packet"] adds
            // your_item[item_type][item_type_name][Letter]=Letter and ...[Packet]=Packet.
            if (redeliveryModel.ItemTypeNameList.Count == 0)
            {
                Step1.AddFormValue("item_type_known", string.Empty);
            }
            else
            {
                Step1.AddFormValue("item_type_known", "known");

                for (var i = 0; i < redeliveryModel.ItemTypeNameList.Count; i++)
                {
                    var item = redeliveryModel.ItemTypeNameList[i];

                    Step1.AddFormValue("your_item[item_type][item_type_name][" + item + "]", item);
                }
            }

            Step1.AddFormValue("your_item[number_items]", redeliveryModel.NumberOfItems);

            // The item number is sent only when it is not blank; otherwise any earlier value is
            // removed.
            if (!string.IsNullOrWhiteSpace(redeliveryModel.ItemNumber))
            {
                Step1.AddFormValue("your_item[item_number]", redeliveryModel.ItemNumber);
            }
            else
            {
                Step1.RemoveKey("your_item[item_number]");
            }

            // The form name and the submit button label tell the server which form and action this
            // post is; StartRequest then reaches CreateHttpResponseMessage with the step type set
            // to Step1.
            Step1.SetFormName("rml_redelivery_details_from_card_form");
            Step1.SetOpValue("Choose when we redeliver").SealObject();
            StartRequest(true);
        }

        /// <summary>
        /// Extract the all Post Office addresses on the page from the model
        /// </summary>
        private void StepTwoGetPostOfficeAddresses()
        {
            // When nothing was scraped, the caller receives null rather than an empty list. The
            // "PostOffice" entry must enumerate PostOffice items, or Cast throws during ToList,
            // which GetResponseStringOK catches.
            if (_scrapedPage.ScrappedObjects != null && _scrapedPage.ScrappedObjects.Count > 0)
            {
                var listPost = ((System.Collections.IEnumerable)_scrapedPage.ScrappedObjects["PostOffice"]).Cast<PostOffice>().ToList();
                // Relies on _iRedeliveryStepTwo having been set by RedeliveryStep1, since this is
                // only reached after that step's reply.
                _iRedeliveryStepTwo.LocalPostOfficeListToSelect(listPost);
            }
            else
            {
                _iRedeliveryStepTwo.LocalPostOfficeListToSelect(null);
            }
        }

        /// <summary>
        /// Extract the Retry date select options from the html
        /// </summary>
        /// <param name="iRedeliveryStepTwo"></param>
        private void StepTwoGetReturnDateList(IRedeliveryStepTwo iRedeliveryStepTwo)
        {
            // Only the display keys go to the caller; RedeliveryStep2 expects the chosen ones back
            // as AsapDate and PreferredDate and looks up their posted values.
            var returnDateList = new string[_scrapedPage.RetryDateList.Count];
            _scrapedPage.RetryDateList.Keys.CopyTo(returnDateList, 0);

            iRedeliveryStepTwo?.RedeliveryDatesToSelect(returnDateList);
        }

        /// <summary>
        /// Step 1 is complete, Requesting post offices
        /// </summary>
        private void RedeliveryStep1PostOffice()
        {
            // Runs automatically after a clean step 1 reply and posts the when-to-deliver form
            // with the post office option and the first available date, so the reply lists post
            // offices before the user chooses in step 2. Unlike the other steps, it sets op,
            // form_id, js and ctools_ajax directly.
            _redeliveryStepType = RedeliveryStepType.Step1PostOffice;

            // With no retry dates scraped, no request is sent and the caller receives no post
            // office list.
            if (_scrapedPage.RetryDateList.Count > 0)
            {
                // Takes the value of the first entry as the dictionary enumerates it and uses it
                // for both the asap and the preferred date.
                var dateFirstAvailable = _scrapedPage.RetryDateList.Values.First();

                Step1PostOffice.FormId = _scrapedPage.ScrappedData["form_build_id"];
                Step1PostOffice.AddFormValue("try_again[asap]", "asap");
                Step1PostOffice.AddFormValue("try_again[asap_date]", dateFirstAvailable);
                Step1PostOffice.AddFormValue("try_again[preferred_date]", dateFirstAvailable);
                Step1PostOffice.AddFormValue("redeliver_to_option", "post_office");
                Step1PostOffice.AddFormValue("op", "text");
                Step1PostOffice.AddFormValue("form_id", "rml_redelivery_when_to_deliver_form");
                Step1PostOffice.AddFormValue("js", "1");
                Step1PostOffice.AddFormValue("ctools_ajax", "1");
                StartRequest(true);
            }
        }

        /// <summary>
        /// Only a failure for a neighbour address is reported from this step's reply; a successful
        /// reply raises no callback in this class.
        /// </summary>
        public void RedeliveryStep2(RedeliveryModel redeliveryModel)
        {
            _redeliveryStepType = RedeliveryStepType.Step2;

            Step2.FormId = _scrapedPage.ScrappedData["form_build_id"];

            // All destination keys are removed first, so changing the destination between calls
            // leaves no stale neighbour address or post office index.
            Step2.RemoveKey("post_office");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][company]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][flat_number]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][building_name]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][building_number]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][building_number_manual]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][street]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][street2]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][town]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][postcode]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][uk_postcode]");
            Step2.RemoveKey("redeliver_to[neighbour_address][address][addressfield][country]");

            // A blank PreferredDate selects asap mode, which posts AsapDate's value in both date
            // fields. Otherwise "date" mode posts the preferred date's value. AsapDate must be a
            // key of RetryDateList in either case.
            if (string.IsNullOrWhiteSpace(redeliveryModel.PreferredDate))
            {
                Step2.AddFormValue("try_again[asap]", "asap");
                Step2.AddFormValue("try_again[asap_date]", _scrapedPage.RetryDateList[redeliveryModel.AsapDate]);
                Step2.AddFormValue("try_again[preferred_date]", _scrapedPage.RetryDateList[redeliveryModel.AsapDate]);
            }
            else
            {
                Step2.AddFormValue("try_again[asap]", "date");
                Step2.AddFormValue("try_again[asap_date]", _scrapedPage.RetryDateList[redeliveryModel.AsapDate]);
                Step2.AddFormValue("try_again[preferred_date]", _scrapedPage.RetryDateList[redeliveryModel.PreferredDate]);
            }

            // There are three destinations: the original address, another address with the
            // neighbour fields filled, or a post office for every other where-type.
            if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.HomeAddressZero)
            {
                Step2.AddFormValue("redeliver_to_option", "original");
            }
            else if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.NeighbourOtherAddress)
            {
                Step2.AddFormValue("redeliver_to_option", "other_address");
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][company]", redeliveryModel.NeighbourRedeliveryAddressCompany);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][flat_number]", redeliveryModel.NeighbourRedeliveryAddressFlatNumber);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][building_name]", redeliveryModel.NeighbourRedeliveryAddressBuildingName);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][building_number]", redeliveryModel.NeighbourRedeliveryAddressBuildingNumber);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][building_number_manual]", redeliveryModel.NeighbourRedeliveryAddressBuildingNumber);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][street]", redeliveryModel.NeighbourRedeliveryAddressStreet);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][street2]", redeliveryModel.NeighbourRedeliveryAddressStreetTwo);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][town]", redeliveryModel.NeighbourRedeliveryAddressTown);
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][postcode]", redeliveryModel.NeighbourRedeliveryAddressPostcode.Replace(" ", string.Empty));
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][uk_postcode]", redeliveryModel.NeighbourRedeliveryAddressPostcode.Replace(" ", string.Empty));
                Step2.AddFormValue("redeliver_to[neighbour_address][address][addressfield][country]", "United Kingdom");
            }
            else
            {
                Step2.AddFormValue("redeliver_to_option", "post_office");

                // Post office choices map to the zero-based indexes 0, 1 and 2; any other
                // where-type in this branch sends no post_office key.
                if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.PostOfficeSelectOne)
                    Step2.AddFormValue("post_office", "0");
                else if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.PostOfficeSelectTwo)
                    Step2.AddFormValue("post_office", "1");
                else if (redeliveryModel.RedeliveryWhereType == RedeliveryWhereType.PostOfficeSelectThree)
                    Step2.AddFormValue("post_office", "2");
            }

            Step2.SetFormName("rml_redelivery_when_to_deliver_form");
            Step2.SetOpValue("Check details").SealObject();
            StartRequest(true);
        }

        /// <summary>
        /// Stores the interface that receives the final reference, then posts the summary form.
        /// </summary>
        public void RedeliveryStep3(RedeliveryModel redeliveryModel, IRedeliveryStepThree iRedeliveryStepThree)
        {
            _iRedeliveryStepThree = iRedeliveryStepThree;
            _redeliveryStepType = RedeliveryStepType.Step3;

            Step3.FormId = _scrapedPage.ScrappedData["form_build_id"];

            // Email and phone are cleared first and added back only when they are not blank, so a
            // contact detail from an earlier call is not resent.
            Step3.RemoveKey("email");
            Step3.RemoveKey("phone");

            if (!string.IsNullOrWhiteSpace(redeliveryModel.EmailAddress))
            {
                Step3.AddFormValue("email", redeliveryModel.EmailAddress);
            }
            if (!string.IsNullOrWhiteSpace(redeliveryModel.PhoneNumber))
            {
                Step3.AddFormValue("phone", redeliveryModel.PhoneNumber);
            }

            Step3.SetFormName("rml_redelivery_details_summary_form");
            Step3.SetOpValue("Confirm Redelivery").SealObject();
            StartRequest(true);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds a POST for the current step. Step1PostOffice and Step2 share the step 2 URL
        /// because both submit the when-to-deliver form. Step1PageLoad has no case because the
        /// first page arrives as a stream and not as a request.
        /// </summary>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post
            };

            switch (_redeliveryStepType)
            {
                case RedeliveryStepType.Step1:
                    httpRequestMessage.Content = new FormUrlEncodedContent(Step1.StepValues);
                    httpRequestMessage.RequestUri = new Uri(RedeliveryUrl.RedeliveryStep1());
                    break;
                case RedeliveryStepType.Step1PostOffice:
                    httpRequestMessage.Content = new FormUrlEncodedContent(Step1PostOffice.StepValues);
                    httpRequestMessage.RequestUri = new Uri(RedeliveryUrl.RedeliveryStep2());
                    break;
                case RedeliveryStepType.Step2:
                    httpRequestMessage.Content = new FormUrlEncodedContent(Step2.StepValues);
                    httpRequestMessage.RequestUri = new Uri(RedeliveryUrl.RedeliveryStep2());
                    break;
                case RedeliveryStepType.Step3:
                    httpRequestMessage.Content = new FormUrlEncodedContent(Step3.StepValues);
                    httpRequestMessage.RequestUri = new Uri(RedeliveryUrl.RedeliveryStep3());
                    break;
            }

            // httpClient and cancellationToken come from the base class.
            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        /// <summary>
        /// Each case loads the reply, then scrapes the step model that matches it (1 to 4) before
        /// reporting. Any exception from scraping or from a callback becomes the generic failure.
        /// </summary>
        protected override void GetResponseStringOK(string responseString)
        {
            try
            {
                switch (_redeliveryStepType)
                {
                    case RedeliveryStepType.Step1:
                        LoadPageResponse(responseString);
                        ScrapeStepModel(1);

                        // If CheckForPage1ErrorMessages returns true, it has either reported an
                        // error or resubmitted step 1, so the chain stops here and a
                        // resubmission's reply comes back through this method later.
                        if (!CheckForPage1ErrorMessages())
                        {
                            StepTwoGetReturnDateList(_iRedeliveryStepTwo);
                            RedeliveryStep1PostOffice();
                        }
                        break;
                    case RedeliveryStepType.Step1PostOffice:
                        // Only this reply is loaded with a step model passed in; the other steps
                        // use the plain Load.
                        LoadPageResponse(responseString, 2);
                        ScrapeStepModel(2);
                        StepTwoGetPostOfficeAddresses();
                        break;
                    case RedeliveryStepType.Step2:
                        LoadPageResponse(responseString);
                        ScrapeStepModel(3);

                        // Fails only when an other-address destination was posted and the scraper
                        // rejects the reply.
                        if (!CheckNeighbourValidAddress())
                        {
                            iNetworkAndHttpClient.FailedNetwork(TorvarelViewType.Redelivery.ErrorCantDeliverToPostcode);
                        }
                        break;
                    case RedeliveryStepType.Step3:
                        LoadPageResponse(responseString);
                        ScrapeStepModel(4);
                        // Hands the scraped customer reference to the caller as the final result.
                        _iRedeliveryStepThree?.SuccessReturnedReference(_scrapedPage.CustomerReferenceNumber);
                        break;
                }
            }
            catch (Exception)
            {
                FailedInterfaceSomethingWentWrong();
            }
        }

        /// <summary>
        /// Every non-OK status gives the same generic failure, whatever the code or body.
        /// </summary>
        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            FailedInterfaceSomethingWentWrong();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Scrapes the whole page using the Test Stream it's 
        ///  the whole html file put into a Stream
        /// </summary>
        private static void ScrapePage(Stream scraperTestStream)
        {
            // Replaces the shared scraped page, so all later steps work from the page built here.
            _scrapedPage = new PageScraper().GetPage("Redelivery", scraperTestStream);
        }

        private static void ScrapeStepModel(int step)
        {
            // Indexes into the scraper model's step list: 0 for the first page and 1 to 4 for the
            // replies to the posted steps.
            _scrapedPage.ScrapeStep(_scrapedPage.Model.Steps[step]);
        }

        /// <summary>
        /// Loads the Response into the PageScraper
        /// </summary>
        private static void LoadPageResponse(string response)
        {
            _scrapedPage.Load(response);
        }

        private static void LoadPageResponse(string response, int step)
        {
            _scrapedPage.Load(response, _scrapedPage.Model.Steps[step]);
        }

        /// <summary>
        /// If chosen to redeliver by inputting another persons address
        /// need to check that person is actually in reach of the Postcode we entered
        /// </summary>
        /// <returns></returns>
        private bool CheckNeighbourValidAddress()
        {
            // Spots the neighbour option through the "other_address" value that RedeliveryStep2
            // writes for redeliver_to_option; every other destination passes.
            if (Step2.StepValues.ContainsValue("other_address"))
            {
                return _scrapedPage.CheckNeighbourValidAddress();
            }

            return true;
        }

        /// <summary>
        /// Checks for errors caused by a user error eg. a wrong ammount or types of numbers etc
        /// </summary>
        /// <returns></returns>
        private bool CheckForPage1ErrorMessages()
        {
            //Checking for errors
            var checkForPost = _scrapedPage.CheckForPostErrors();
            // The generic validation message, which may come back alone or with more specific
            // error text.
            var string1 = "Validation error, please try again. If this error persists, please contact the site administrator.";

            // Returning true stops the step 1 chain. Error text with no step-two interface stops
            // it silently, and no error text logs success and returns false.
            if (!string.IsNullOrEmpty(checkForPost))
            {
                if (_iRedeliveryStepTwo != null)
                {
                    if (checkForPost.Contains(string1))
                    {
                        //if there is more error text present then remove the common error
                        if (checkForPost.Length > string1.Length + 5)
                        {
                            checkForPost = checkForPost.Replace(string1, "");
                        }
                        else
                        {
                            // Only the first generic-only error triggers a resubmission with the
                            // stored model; later ones are shown to the user.
                            if(_retryOnce)
                            {
                                _retryOnce = false;
                                RedeliveryStep1(_redeliveryModel, _iRedeliveryStepTwo);
                                return true;
                            }
                        }
                    }

                    _iRedeliveryStepTwo?.DisplayReturnedErrorMessage(checkForPost);

                    // Logs an analytics event named after the trimmed error text, even when that
                    // text has been shortened.
                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Redel 4 - " + checkForPost.Trim());
                }

                return true;
            }
            else
            {
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Redel 4 - Success");
            }

            return false;
        }

        #endregion
    }
}
