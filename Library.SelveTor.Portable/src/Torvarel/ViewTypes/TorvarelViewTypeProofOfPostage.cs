/*
 * Describes the proof-of-postage flow screens, all derived from one abstract base that fixes the
 * page name "ProofOfPostage" and extends GetViewData. The base reads the shared
 * ProofsOfPostageProgressModel.Instance. When a subclass turns on IncludeProductData and the model
 * marks a new proof of postage, the base adds a JSON "conversionProduct" entry that describes the
 * posted item. Each subclass sets its step, template and tags; some also build button events in
 * their constructors, and two error screens expose NetworkError values with numbered codes.
 * Because GetViewData reads a singleton, its output depends on the model state at the moment the
 * view data is requested.
 */
using System.Collections.Generic;
using System.Text.Json;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypeProofOfPostageBase : TorvarelViewType
    {
        public override string PageApplicationName => "ProofOfPostage";

        /// <summary>
        /// Defaults to false. In this file only the pending-summary and save/print-PDF screens
        /// override it to true, and only then does GetViewData add the conversion product entry.
        /// </summary>
        public virtual bool IncludeProductData => false;

        public override Dictionary<string, object> GetViewData()
        {
            // Starts from the base view data; every return path ends in the final
            // SwapNullValuesWithEmptyString call, whether or not product data was added.
            var viewData = base.GetViewData();

            if (IncludeProductData)
            {
                // Both conditions must hold: a screen that includes product data still adds
                // nothing when the model is not on a new proof of postage, and viewData then
                // returns with only the base entries.
                if (ProofsOfPostageProgressModel.Instance.IsNewProofOfPostage)
                {
                    var model = ProofsOfPostageProgressModel.Instance;
                   
                    // conversionProduct holds a JSON string, not a dictionary, because
                    // JsonHelper.Serialize turns a one-element array of product dictionaries into
                    // text. For that reason the null swaps on the nested dictionaries run before
                    // serializing; the later calls on viewData see only one string value.
                    var conversionProductData = new Dictionary<string, object>()
                    {
                        ["conversionProduct"] = JsonHelper.Serialize(new[]
                        {
                            new Dictionary<string, object>()
                            {
                                // Every BarcodeData read uses ?., so a model with no BarcodeData
                                // still produces the entry, with null in those fields before the
                                // swap. For example, if BarcodeData is set but ProductDetails is
                                // null, both productCategory and compensationValue are null.
                                // ShippingServiceName, ReferenceNumber and Barcode are read
                                // straight from the model. productQuantity is always 1, and
                                // PricePaid fills both productPrice and itemValue.
                                ["productName"] = model.ShippingServiceName,
                                ["productSKU"] = model.BarcodeData?.Product,
                                ["productCategory"] = model.BarcodeData?.ProductDetails?.Category,
                                ["productQuantity"] = 1,
                                ["productPrice"] = model.BarcodeData?.PricePaid,
                                ["productAttributes"] = new Dictionary<string, object>()
                                {
                                    ["format"] = model.BarcodeData?.FormatDescription,
                                    ["itemID"] = model.ReferenceNumber,
                                    ["weight"] = model.BarcodeData?.ItemWeight,
                                    ["itemValue"] = model.BarcodeData?.PricePaid,
                                    ["destination"] = model.BarcodeData?.DestinationCountry,
                                    ["compensationValue"] = model.BarcodeData?.ProductDetails?.CompensationGroup?.Value,
                                    ["postBoxID"] = model.Barcode
                                }.SwapNullValuesWithEmptyString()
                            }.SwapNullValuesWithEmptyString()
                        })
                    };
                    
                    // conversionProductData holds only the one key "conversionProduct", so that is
                    // the only entry this merge brings into viewData.
                    viewData.MergeWith(conversionProductData.SwapNullValuesWithEmptyString());
                }
            }
            
            // Runs on every path, including when no product data was added, so the base entries
            // also pass through the swap.
            return viewData.SwapNullValuesWithEmptyString();
        }
    }

    public class TorvarelViewTypeProofOfPostageLandingPage : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ProofOfPostage";
        /// <summary>
        /// Overrides PageName with TorvarelPageType.Name(this); the other screens in this file keep
        /// the inherited PageName.
        /// </summary>
        public override TorvarelPageType PageName => TorvarelPageType.Name(this);
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;
        public override string[] Tags => new[] {"ProofOfPostage"};

        public TorvarelEventType AddAProofOfPostageEvent { get; }
        public TorvarelEventType ViewSendingHistoryEvent { get; }
        public TorvarelEventType ViewEvent { get; }
        public TorvarelEventType DeleteEvent { get; }
        public TorvarelEventType ShowMeHowItWorksEvent { get; }

        public TorvarelViewTypeProofOfPostageLandingPage()
        {
            AddAProofOfPostageEvent = TorvarelEventType.BuildEvent(this, "AddAProofOfPostage");
            ViewSendingHistoryEvent = TorvarelEventType.BuildEvent(this, "ViewSendingHistory");
            ViewEvent = TorvarelEventType.BuildEvent(this, "View");
            DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete");
            // Only ShowMeHowItWorks passes a trigger type, TorvarelActionTriggerType.Link; the
            // other four events use the two-argument form.
            ShowMeHowItWorksEvent =
                TorvarelEventType.BuildEvent(this, "ShowMeHowItWorks", TorvarelActionTriggerType.Link);
        }
    }

    /// <summary>
    /// The four ShowMe classes differ only in their step and third tag; they build no events and
    /// use the same LandingPage template as the landing screen.
    /// </summary>
    public class TorvarelViewTypeProofOfPostageShowMeHowItWorksChooseCorrectService : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ShowMeChooseCorrectService";
        public override string[] Tags => new[] {"ProofOfPostage", "ShowMe", "ChooseCorrectService"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;
    }


    public class TorvarelViewTypeProofOfPostageShowMeHowItWorksPrintYourLabel : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ShowMePrintYourLabel";
        public override string[] Tags => new[] {"ProofOfPostage", "ShowMe", "PrintYourLabel"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;
    }

    public class TorvarelViewTypeProofOfPostageShowMeHowItWorksDropOff : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ShowMeDropOff";
        public override string[] Tags => new[] {"ProofOfPostage", "ShowMe", "DropOff"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;
    }

    public class TorvarelViewTypeProofOfPostageShowMeHowItWorksProofOfPostage : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "ShowMeProofOfPostage";
        public override string[] Tags => new[] {"ProofOfPostage", "ShowMe", "ProofOfPostage"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;
    }

    /// <summary>
    /// Every AddProofOfPostage screen in this file uses the Options template, and its tags are
    /// "ProofOfPostage" and "AddProofOfPostage" followed by its own suffix.
    /// </summary>
    public class TorvarelViewTypeProofOfPostageAddProofOfPostageAppPurchaseQuestion : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostageAppPurchaseQuestion";
        public override string[] Tags => new[] {"ProofOfPostage", "AddProofOfPostage", "AppPurchaseQuestion"};
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType YesEvent { get; }
        public TorvarelEventType NoEvent { get; }

        public TorvarelViewTypeProofOfPostageAddProofOfPostageAppPurchaseQuestion()
        {
            YesEvent = TorvarelEventType.BuildEvent(this, "Yes");
            NoEvent = TorvarelEventType.BuildEvent(this, "No");
        }
    }

    public class TorvarelViewTypeProofOfPostageAddProofOfPostageItemBarcodeScan : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostageItemBarcodeScan";

        public override string[]
            Tags => new[] {"ProofOfPostage", "AddProofOfPostage", "ItemBarcodeScan"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeProofOfPostageAddProofOfPostageItemBarcodeScanError : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostageItemBarcodeScanError";

        public override string[] Tags => new[]
            {"ProofOfPostage", "AddProofOfPostage", "ItemBarcodeScanError"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// Expression-bodied, so BuildErrorForSpecificView runs again on every read.
        /// PageApplicationName comes from the base as "ProofOfPostage". The number passed (1)
        /// matches the E0001 prefix of the message. Codes 1 to 3 belong to this screen and 4 and 5
        /// to the postbox error screen, so a new error that takes the next unused number with a
        /// matching prefix keeps the two sets in step.
        /// </summary>
        public NetworkError ErrorWrongBarcode => NetworkError.BuildErrorForSpecificView(
            this,
            PageApplicationName, 1,
             $"E0001: {StringResource.im_sorry_looks_like_youve_scanned_the_wrong_barcode_}",
            TorvarelErrorTypeCategory.SystemError);

        /// <summary>
        /// Code 2 with the prefix E0002; the message text comes from StringResource, so only the
        /// prefix is fixed here.
        /// </summary>
        public NetworkError ErrorIneligibleProduct => NetworkError.BuildErrorForSpecificView(
            this,
            PageApplicationName, 2,
            $"E0002: {StringResource.digital_proof_of_postage_is_}",
            TorvarelErrorTypeCategory.SystemError);

        public NetworkError ErrorInvalidBarcode => NetworkError.BuildErrorForSpecificView(
            this,
            PageApplicationName, 3, $"E0003: {StringResource.sorry_we_dont_recognise_that_barcode_please_ensure_you_}",
            TorvarelErrorTypeCategory.SystemError);
    }

    public class TorvarelViewTypeProofOfPostageAddProofOfPostagePostboxId : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostagePostboxID";
        public override string[] Tags => new[] {"ProofOfPostage", "AddProofOfPostage", "PostboxID"};
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// The event names keep the "ID" capitals of the step ("ScanParcelPostboxID",
        /// "AddAPostboxID") while the properties use "Id"; the strings are what BuildEvent
        /// receives.
        /// </summary>
        public TorvarelEventType ScanParcelPostboxIdEvent { get; }
        public TorvarelEventType AddAPostboxIdEvent { get; }
        public TorvarelEventType ContinueWithoutScanEvent { get; }

        public TorvarelViewTypeProofOfPostageAddProofOfPostagePostboxId()
        {
            ScanParcelPostboxIdEvent = TorvarelEventType.BuildEvent(this, "ScanParcelPostboxID");
            AddAPostboxIdEvent = TorvarelEventType.BuildEvent(this, "AddAPostboxID");
            ContinueWithoutScanEvent = TorvarelEventType.BuildEvent(this, "ContinueWithoutScan");
        }
    }

    public class TorvarelViewTypeProofOfPostageAddProofOfPostagePostboxBarcodeScan : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostagePostboxBarcodeScan";

        public override string[] Tags => new[]
            {"ProofOfPostage", "AddProofOfPostage", "PostboxBarcodeScan"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    /// <summary>
    /// The property names repeat those on the item-scan error screen but carry different codes, so
    /// a caller gets code 4 rather than 1 only by reading this view type.
    /// </summary>
    public class TorvarelViewTypeProofOfPostageAddProofOfPostagePostboxIdBarcodeScanError : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "AddProofOfPostagePostboxIDBarcodeScanError";

        public override string[] Tags => new[] 
            {"ProofOfPostage", "AddProofOfPostage", "PostboxIDBarcodeScanError"};

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// Continues the numbering from the item-scan errors: code 4 with E0004 here and code 5
        /// with E0005 below, both under the same PageApplicationName.
        /// </summary>
        public NetworkError ErrorWrongBarcode => NetworkError.BuildErrorForSpecificView(
            this,
            PageApplicationName, 4,
             $"E0004: {StringResource.please_ensure_you_are_scanning_}",
            TorvarelErrorTypeCategory.SystemError);

        public NetworkError ErrorInvalidBarcode => NetworkError.BuildErrorForSpecificView(
            this,
            PageApplicationName, 5,
            $"E0005: {StringResource.sorry_we_dont_recognise_that_parcel_}",
            TorvarelErrorTypeCategory.SystemError);
    }

    public class TorvarelViewTypeProofOfPostageAddProofOfPostageConfirmItemPosted : TorvarelViewTypeProofOfPostageBase
    {
        public override string[] Tags => new[] {"ProofOfPostage", "AddProofOfPostage", "ConfirmItemPosted"};
        public override string PageApplicationStep => "AddProofOfPostageConfirmItemPosted";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType ContinueEvent { get; }

        public TorvarelViewTypeProofOfPostageAddProofOfPostageConfirmItemPosted()
        {
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue");
        }
    }

    public class TorvarelViewTypeProofOfPostagePendingSummary : TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "PendingSummary";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override string[] Tags => new[] { "ProofOfPostage", "ProofOfPostage", "PendingSummary" };
        /// <summary>
        /// Turns on the base GetViewData branch, so this screen's view data includes
        /// conversionProduct when the progress model marks a new proof of postage.
        /// </summary>
        public override bool IncludeProductData => true;

        public TorvarelEventType DoneEvent { get; }

        public TorvarelViewTypeProofOfPostagePendingSummary()
        {
            DoneEvent = TorvarelEventType.BuildEvent(this, "Done");
        }
    }

    public class TorvarelViewTypeProofOfPostageSavePrintPdf: TorvarelViewTypeProofOfPostageBase
    {
        public override string PageApplicationStep => "SavePrintPDF"; 
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override string[] Tags => new[] { "ProofOfPostage", "ProofOfPostage", "SavePrintPDF" };
        /// <summary>
        /// Uses the same switch as the pending summary, so both screens add the same
        /// conversionProduct entry from the same model state.
        /// </summary>
        public override bool IncludeProductData => true;

        public TorvarelEventType DoneEvent { get; }

        public TorvarelViewTypeProofOfPostageSavePrintPdf()
        {
            DoneEvent = TorvarelEventType.BuildEvent(this, "Done");
        }
    }
}
