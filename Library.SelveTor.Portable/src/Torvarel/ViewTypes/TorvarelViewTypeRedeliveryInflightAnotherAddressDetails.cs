/*
 * Describes the another-address details step of the redelivery flow, reporting constant tags, step
 * and the generic Options template, and building its date, location and continue events once in
 * the constructor. It takes its application name from its base, and unlike the purchase history
 * pages its tags don't start with "Account".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeRedeliveryInflightAnotherAddressDetails : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "ChangeDeliveryOption", "AnotherAddress", "Details" };
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "AnotherAddressDetails";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.Options;
            }
        }

        /// <summary>
        /// Turns off both the product attributes and the product selection data that this page
        /// would otherwise report through the inherited flags.
        /// </summary>
        public override bool IncludeProductDataAttributes
        {
            get
            {
                return false;
            }
        }

        public override bool IncludeProductDataSelection
        {
            get
            {
                return false;
            }
        }

        public TorvarelEventType AvailableDateEvent { get; }
        public TorvarelEventType LocationEvent { get; }
        public TorvarelEventType ContinueEvent { get; }

        public TorvarelViewTypeRedeliveryInflightAnotherAddressDetails()
        {
            AvailableDateEvent = TorvarelEventType.BuildEvent(this, "AvailableDate");
            // Passes the Dropdown trigger explicitly, while the other two events take whatever
            // trigger the two-argument BuildEvent supplies.
            LocationEvent = TorvarelEventType.BuildEvent(this, "SelectLocation", TorvarelActionTriggerType.Dropdown);
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue");
        }
    }
}
