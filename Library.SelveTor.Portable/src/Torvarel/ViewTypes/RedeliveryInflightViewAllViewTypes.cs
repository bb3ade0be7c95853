/*
 * Declares one page descriptor for each screen of the redelivery in-flight journey. Each is a
 * subclass of TorvarelViewTypeRedeliveryInflightBase that overrides only constant properties: a
 * step string, a template and, on most, a two-part PageNameCustomSteps array whose parts joined
 * give the step string. The first part groups the screens into CollectYourParcel, CollectFromPOL,
 * BookARedelivery, DeliverToMyAddress and AnotherAddress. Location details screens switch
 * IncludeProductData off and every ThankYou screen switches IncludeConversionData on. Nothing here
 * overrides PageApplicationName, so it comes from the base.
 */
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.RedeliveryInflight.Enum;
using Library.SelveTor.Portable.Models.RedeliveryInflight.SubModels;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsList : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectYourParcelResultsList";
        /// <summary>
        /// Each read builds a new array, so a caller that edits the returned array cannot change
        /// what the next read returns. The two parts join to the step string: "CollectYourParcel" +
        /// "ResultsList" gives "CollectYourParcelResultsList".
        /// </summary>
        public override string[] PageNameCustomSteps => new string[] { "CollectYourParcel", "ResultsList" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectYourParcelLocationDetails : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectYourParcelLocationDetails";
        public override string[] PageNameCustomSteps => new string[] { "CollectYourParcel", "LocationDetails" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        /// <summary>
        /// Turns off the base's IncludeProductData for this screen only; the CollectFromPOL
        /// location details screen has the same override.
        /// </summary>
        public override bool IncludeProductData => false;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectYourParcelSelection : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectYourParcelSelection";
        public override string[] PageNameCustomSteps => new string[] { "CollectYourParcel", "Selection" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectYourParcelThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectYourParcelThankYou";
        public override string[] PageNameCustomSteps => new string[] { "CollectYourParcel", "ThankYou" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        /// <summary>
        /// This and the other four ThankYou classes are the only classes in this group that set
        /// IncludeConversionData to true.
        /// </summary>
        public override bool IncludeConversionData => true;
    }

    /// <summary>
    /// The class name says PostOffice but its strings say CollectFromPOL, so a search for the step
    /// string will not find the class name.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsMap : TorvarelViewTypeRedeliveryInflightBase
    {
        /// <summary>
        /// The map and list screens share the group and the Results template and differ only in the
        /// second part, "ResultsMap" or "ResultsList".
        /// </summary>
        public override string PageApplicationStep => "CollectFromPOLResultsMap";
        public override string[] PageNameCustomSteps => new string[] { "CollectFromPOL", "ResultsMap" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsList : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectFromPOLResultsList";
        public override string[] PageNameCustomSteps => new string[] { "CollectFromPOL", "ResultsList" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeLocationDetails : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectFromPOLLocationDetails";
        public override string[] PageNameCustomSteps => new string[] { "CollectFromPOL", "LocationDetails" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => false;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeSelection : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectFromPOLSelection";
        public override string[] PageNameCustomSteps => new string[] { "CollectFromPOL", "Selection" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectFromPOLThankYou";
        public override string[] PageNameCustomSteps => new string[] { "CollectFromPOL", "ThankYou" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeConversionData => true;
    }

    /// <summary>
    /// Has no PageNameCustomSteps override, so it keeps the base's value for that property, unlike
    /// the grouped screens; its step string is "CollectFromDO" as written.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightCollectFromDeliveryOffice : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectFromDO";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
    }

    public class TorvarelViewTypeRedeliveryInflightBookARedelivery : TorvarelViewTypeRedeliveryInflightBase
    {
        /// <summary>
        /// This entry screen leaves PageNameCustomSteps to the base, while its ThankYou page below
        /// sets {"BookARedelivery", "ThankYou"}.
        /// </summary>
        public override string PageApplicationStep => "BookARedelivery";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeRedeliveryInflightBookARedeliveryThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "BookARedeliveryThankYou";
        public override string[] PageNameCustomSteps => new string[] { "BookARedelivery", "ThankYou" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeConversionData => true;
    }

    public class TorvarelViewTypeRedeliveryInflightDeliverToMyAddress : TorvarelViewTypeRedeliveryInflightBase
    {
        /// <summary>
        /// Uses the Options template like the other choice screens (the two Selection screens,
        /// BookARedelivery, AnotherAddressSelect) and, like BookARedelivery, keeps the base's
        /// PageNameCustomSteps.
        /// </summary>
        public override string PageApplicationStep => "DeliverToMyAddress";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeRedeliveryInflightDeliverToMyAddressThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "DeliverToMyAddressThankYou";
        public override string[] PageNameCustomSteps => new string[] { "DeliverToMyAddress", "ThankYou" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeConversionData => true;
    }

    public class TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressSelect : TorvarelViewTypeRedeliveryInflightBase
    {
        /// <summary>
        /// The DeliverToAnotherAddress classes drop "DeliverTo" from their strings, so their steps
        /// start with "AnotherAddress", as in "AnotherAddressSelect".
        /// </summary>
        public override string PageApplicationStep => "AnotherAddressSelect";
        public override string[] PageNameCustomSteps => new string[] { "AnotherAddress", "Select" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressDetails : TorvarelViewTypeRedeliveryInflightBase
    {
        /// <summary>
        /// Uses the Information template rather than Options and, unlike the location details
        /// screens above, keeps the base's IncludeProductData.
        /// </summary>
        public override string PageApplicationStep => "AnotherAddressDetails";
        public override string[] PageNameCustomSteps => new string[] { "AnotherAddress", "Details" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
    }

    public class TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "AnotherAddressThankYou";
        public override string[] PageNameCustomSteps => new string[] { "AnotherAddress", "ThankYou" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeConversionData => true;
    }
}
