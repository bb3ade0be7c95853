/*
 * Describes the address and safeplace pages of the delivery-preferences flow as view types. Each
 * class sets its page step and template, and builds its tags by appending its own entries to the
 * shared base tags. Named events are built once in the constructor, so later reads return the same
 * objects. Link events that carry a chosen safeplace or an instruction length are built fresh on
 * each call instead, because their content depends on the arguments. The manual and forced address
 * pages both implement ITorvarelViewTypeEditAddress and expose the same five events. They differ
 * only in step, template, tag, and the name and trigger of the edit event.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    /// <summary>
    /// Manual address-edit page: this is the only class here whose edit event is built with the
    /// Icon trigger.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesAddressManualUpdate : TorvarelViewTypeDeliveryPreferencesBase, ITorvarelViewTypeEditAddress
    {
        /// <summary>
        /// Expression-bodied, so each read concatenates a new array; here it gives [Account,
        /// ManageAccount, Address&amp;DeliveryPreferences, AddressViaPathfinder].
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] {"AddressViaPathfinder"}).ToArray();
        public override string PageApplicationStep => "AddressViaPathfinder";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressViaPathfinderPage;
        /// <summary>
        /// Get-only properties assigned in the constructor; each BuildEvent call receives this view
        /// type together with the event name.
        /// </summary>
        public TorvarelEventType EditEvent { get; }
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType AddressSearchEvent { get; }
        public TorvarelEventType GoEventIosOnly { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesAddressManualUpdate()
        {
            EditEvent = TorvarelEventType.BuildEvent(this, "Edit", Torvarel.TorvarelActionTriggerType.Icon);
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            AddressSearchEvent = TorvarelEventType.BuildEvent(this, "AddressSearch");
            GoEventIosOnly = TorvarelEventType.BuildEvent(this, "Go");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
    
    /// <summary>
    /// Forced address-update variant with the same event set as the manual page. Its edit event is
    /// named Edit_NoDP and is built without a trigger argument.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesAddressForcedUpdate : TorvarelViewTypeDeliveryPreferencesBase, ITorvarelViewTypeEditAddress
    {
        /// <summary>
        /// Gives [Account, ManageAccount, Address&amp;DeliveryPreferences,
        /// AddressViaPathfinderNoDP]; only this last entry differs from the manual page.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] {"AddressViaPathfinderNoDP"}).ToArray();
        public override string PageApplicationStep => "AddressViaPathfinderNoDP";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressViaPathfinderNoDpPage;
        public TorvarelEventType EditEvent { get; }
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType AddressSearchEvent { get; }
        public TorvarelEventType GoEventIosOnly { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesAddressForcedUpdate()
        {
            EditEvent = TorvarelEventType.BuildEvent(this, "Edit_NoDP");
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            AddressSearchEvent = TorvarelEventType.BuildEvent(this, "AddressSearch");
            GoEventIosOnly = TorvarelEventType.BuildEvent(this, "Go");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
    
    /// <summary>
    /// Combined address and delivery-preferences page. Its step is DeliveryPreferences, but its
    /// added tag is Address&amp;DeliveryPreferences.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesAndAddress : TorvarelViewTypeDeliveryPreferencesBase
    {
        /// <summary>
        /// The added tag equals the last base tag, so Tags ends with
        /// Address&amp;DeliveryPreferences twice and has four entries.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] {"Address&DeliveryPreferences"}).ToArray();
        public override string PageApplicationStep => "DeliveryPreferences";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressAndDeliveryPreferencesPage;
        public TorvarelEventType AddressEvent { get; }
        public TorvarelEventType SafeplaceEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesAndAddress()
        {
            AddressEvent = TorvarelEventType.BuildEvent(this, "Address");
            SafeplaceEvent = TorvarelEventType.BuildEvent(this, "Safeplace");
        }
    }
    
    /// <summary>
    /// Add-safeplace page with five fixed events plus two link events whose content depends on the
    /// user's choice.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesAddSafeplace : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"Safeplace"}).ToArray();
        public override string PageApplicationStep => "Safeplace";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.SafeplacePage;
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType UseOfSafeplaceTermsAndConditionEvent { get; }
        public TorvarelEventType ChooseYourSafeplaceEvent { get; }
        public TorvarelEventType DoneCtaEventIosOnly { get; }
        public TorvarelEventType DoneAddInstructionEventIosOnly { get; }
        /// <summary>
        /// Built on every call from the given location, so each result reflects the location passed
        /// at that moment.
        /// </summary>
        public TorvarelLinkEventType ChooseASafeplaceEvent(string safeplaceLocation) => TorvarelLinkEventType.BuildLinkEvent(this, "Choose a Safeplace", safeplaceLocation);
        /// <summary>
        /// The location is embedded in the path string and the length is converted to text. For
        /// example, location Porch and length 25 give 'Choose a Safeplace&gt;Porch&gt;Add
        /// Instruction Length' and '25'.
        /// </summary>
        public TorvarelLinkEventType AddInstructionsEvent(string safeplaceLocation, int instructionsLength) => TorvarelLinkEventType.BuildLinkEvent(this, $"Choose a Safeplace>{safeplaceLocation}>Add Instruction Length", instructionsLength.ToString());

        public TorvarelViewTypeDeliveryPreferencesAddSafeplace()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            UseOfSafeplaceTermsAndConditionEvent = TorvarelEventType.BuildEvent(this, "UseOfSafeplaceTermsAndCondition");
            // ChooseYourSafeplace is the only event on this page built with an explicit trigger,
            // Tooltip.
            ChooseYourSafeplaceEvent = TorvarelEventType.BuildEvent(this, "ChooseYourSafeplace", Torvarel.TorvarelActionTriggerType.Tooltip);
            DoneCtaEventIosOnly = TorvarelEventType.BuildEvent(this, "DoneCta");
            DoneAddInstructionEventIosOnly = TorvarelEventType.BuildEvent(this, "DoneAddInstruction");
        }
    }
    
    /// <summary>
    /// Update-safeplace page: like the add page, but its link events use the 'Select a Safeplace'
    /// prefix, and it has a DeleteSafeplace event in place of the two Done events.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesUpdateSafeplace : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"UpdatedSafeplace"}).ToArray();
        public override string PageApplicationStep => "UpdatedSafeplace";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.UpdatedSafeplacePage;
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType UseOfSafeplaceTermsAndConditionEvent { get; }
        public TorvarelEventType ChooseYourSafeplaceEvent { get; }
        public TorvarelEventType DeleteSafeplaceEvent { get; }
        /// <summary>
        /// Built per call; the location becomes the value string, under the fixed name 'Select a
        /// Safeplace'.
        /// </summary>
        public TorvarelLinkEventType SelectASafeplaceEvent(string safeplaceLocation) => TorvarelLinkEventType.BuildLinkEvent(this, "Select a Safeplace", safeplaceLocation);
        /// <summary>
        /// Same pattern as the add page with the Select prefix. For example, location Porch and
        /// length 12 give 'Select a Safeplace&gt;Porch&gt;Add Instruction Length' and '12'.
        /// </summary>
        public TorvarelLinkEventType AddInstructionsEvent(string safeplaceLocation, int instructionsLength) => TorvarelLinkEventType.BuildLinkEvent(this, $"Select a Safeplace>{safeplaceLocation}>Add Instruction Length", instructionsLength.ToString());

        public TorvarelViewTypeDeliveryPreferencesUpdateSafeplace()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            UseOfSafeplaceTermsAndConditionEvent = TorvarelEventType.BuildEvent(this, "UseOfSafeplaceTermsAndCondition");
            ChooseYourSafeplaceEvent = TorvarelEventType.BuildEvent(this, "ChooseYourSafeplace", Torvarel.TorvarelActionTriggerType.Tooltip);
            DeleteSafeplaceEvent = TorvarelEventType.BuildEvent(this, "DeleteSafeplace");
        }
    }
    
    /// <summary>
    /// Opt-out page with the same four fixed events as the update page, but only the location link
    /// event and no instruction-length event.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesUpdateSafeplaceOptOut : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"OptOut"}).ToArray();
        public override string PageApplicationStep => "OptOut";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OptOutPage;
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType UseOfSafeplaceTermsAndConditionEvent { get; }
        public TorvarelEventType ChooseYourSafeplaceEvent { get; }
        public TorvarelEventType DeleteSafeplaceEvent { get; }
        /// <summary>
        /// Same name and location value as the update page's select event, built fresh on each
        /// call.
        /// </summary>
        public TorvarelLinkEventType SelectASafeplaceEvent(string safeplaceLocation) => TorvarelLinkEventType.BuildLinkEvent(this, "Select a Safeplace", safeplaceLocation);

        public TorvarelViewTypeDeliveryPreferencesUpdateSafeplaceOptOut()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            UseOfSafeplaceTermsAndConditionEvent = TorvarelEventType.BuildEvent(this, "UseOfSafeplaceTermsAndCondition");
            ChooseYourSafeplaceEvent = TorvarelEventType.BuildEvent(this, "ChooseYourSafeplace", Torvarel.TorvarelActionTriggerType.Tooltip);
            DeleteSafeplaceEvent = TorvarelEventType.BuildEvent(this, "DeleteSafeplace");
        }
    }
    
    /// <summary>
    /// Terms page with no events; only its tags, step and template are set.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesTermsAndConditions : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"SafeplaceTerms&Conditions"}).ToArray();
        public override string PageApplicationStep => "SafeplaceTerms&Conditions";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.SafeplaceTermsAndConditionsPage;
    }
}
