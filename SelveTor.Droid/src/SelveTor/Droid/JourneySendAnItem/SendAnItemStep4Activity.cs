using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// When the item should arrive: the services that take an item of this weight and size, each
    /// at its lowest price. The chosen service sets the price of the order.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemStep4Activity : SendAnItemBaseActivity
    {
        /// <summary>
        /// Static, so other steps can see that the service was changed; set when another service
        /// is chosen and cleared on going forward.
        /// </summary>
        public static bool IsFormDirty;

        /// <summary>
        /// One entry per service button, in the same order as the children of llServices.
        /// UpdateSelection relies on that.
        /// </summary>
        private readonly List<(SIShippingservice Service, SICost Cost)> options = new List<(SIShippingservice, SICost)>();
        private LinearLayout llServices;
        private ButtonPrimary buttonContinue;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_WhenShouldItArrive;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_step_4);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.choose_service, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            var displayName = SendAnItemProgressModel.Instance.PackageFormatDisplayName;
            // With no services model there are no options, so no buttons are added and Continue
            // stays disabled.
            foreach (var service in shippingServicesModel?.ShippingServices ?? new List<SIShippingservice>())
            {
                // The cheapest cost among the service's formats whose name matches the chosen one,
                // ignoring case. For example, costs of 3.20 and 2.85 give 2.85. Missing formats,
                // or formats with no costs, give no option for that service; equal costs keep the
                // first found.
                var lowestCost = service.PackageFormats?
                    .Where(x => string.Equals(x.PackageFormatDisplayName, displayName, StringComparison.OrdinalIgnoreCase))
                    .SelectMany(x => x.Costs ?? new List<SICost>())
                    .OrderBy(x => x.Cost)
                    .FirstOrDefault();

                if (lowestCost != null)
                {
                    options.Add((service, lowestCost));
                }
            }

            llServices = FindViewById<LinearLayout>(Resource.Id.ll_services);
            foreach (var option in options)
            {
                var button = new ButtonSecondary(this)
                {
                    Text = $"{option.Service.ShippingServiceDisplayName} - {GetDisplayPrice(option.Cost.Cost)}"
                };
                button.Click += (sender, e) => SelectService(option.Service, option.Cost);
                llServices.AddView(button);
            }

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ContinueClick;

            UpdateSelection();
        }

        private void SelectService(SIShippingservice service, SICost cost)
        {
            var progress = SendAnItemProgressModel.Instance;

            // Choosing the service already chosen marks nothing dirty, but its fields are still
            // written again below.
            if (progress.ShippingServiceIdentifier != service.ShippingServiceIdentifier)
            {
                // A changed service changes the shipment, which then has to be sent again.
                IsFormDirty = true;
                SendAnItemStep7Activity.TransactionCreated = false;
            }

            // A null identifier is stored as empty, which also keeps the StartsWith and Contains
            // checks below from failing on null.
            var identifier = service.ShippingServiceIdentifier ?? string.Empty;
            progress.ShippingServiceIdentifier = identifier;
            progress.ShippingServiceDisplayName = service.ShippingServiceDisplayName;
            progress.ShippingServiceIsEligibleForCollection = service.IsEligibleForCollection;
            progress.IsEligibleForCollectionSafePlace = service.IsEligibleForCollectionSafePlace;
            progress.CountryCode = service.CountryIso3Code;
            progress.TotalPrice = cost.Cost;
            progress.Vat = cost.VatCost;
            progress.CompensationAmount = cost.CompensationAmount;
            // No compensation text for a zero amount, where GetDisplayPrice would otherwise give
            // the word for free.
            progress.CompensationUpToAmount = cost.CompensationAmount > 0 ? GetDisplayPrice(cost.CompensationAmount) : string.Empty;
            // The identifiers tell the kind of service: "TOLP24" is tracked, "OLP1SF" signed for,
            // "SDOLP1PM" special delivery.
            progress.Tracked = identifier.StartsWith("TOLP", StringComparison.OrdinalIgnoreCase);
            // Matches "SF" anywhere in the identifier. The three checks are independent, so more
            // than one flag can be set.
            progress.SignedFor = identifier.Contains("SF", StringComparison.OrdinalIgnoreCase);
            progress.SpecialDelivery = identifier.StartsWith("SD", StringComparison.OrdinalIgnoreCase);

            UpdateSelection();
        }

        private void UpdateSelection()
        {
            var identifier = SendAnItemProgressModel.Instance.ShippingServiceIdentifier;

            for (var i = 0; i < options.Count; i++)
            {
                llServices.GetChildAt(i).Selected = options[i].Service.ShippingServiceIdentifier == identifier;
            }

            // Continue needs the stored service to be one of the options here. A service chosen
            // before that has no cost for the current size leaves it disabled.
            buttonContinue.Enabled = options.Any(x => x.Service.ShippingServiceIdentifier == identifier);
        }

        private void ContinueClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_WhenShouldItArrive.EnterRecipientsDetailsEvent);
            // Only going forward clears it here.
            IsFormDirty = false;
            TransitionHelper.StartActivity<SendAnItemStep5Activity>(this, thisViewType);
        }

        private static string GetDisplayPrice(double price)
        {
            // A price of zero or less is shown as the word for free.
            return price > 0 ? Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign((decimal)price) : StringResource.free;
        }
    }
}
