using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyConsumerCollections;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// Offers to collect the item from the sender, for services that allow it. Yes starts a
    /// collection of this item, paid for with the postage; No goes on to the summary.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemConsumerCollectionsActivity : SendAnItemBaseActivity
    {
        private static readonly TorvarelViewTypeSendAnItemCollectionBookCollectionOption BookCollectionOption = new TorvarelViewTypeSendAnItemCollectionBookCollectionOption();

        public override TorvarelViewType ViewToTrackOnRender => BookCollectionOption;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_consumer_collections);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.would_you_like_to_book_a_collection, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_message), string.Format(StringResource.book_a_collection_for_0_were_coming_you_way_anyway, ConsumerCollectionsHelper.GetDisplayPrice(GetCollectionPrice())), FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var buttonYes = FindViewById<ButtonPrimary>(Resource.Id.button_yes);
            buttonYes.Text = StringResource.book_a_collection;
            buttonYes.Click += YesClick;

            var buttonNo = FindViewById<ButtonSecondary>(Resource.Id.button_no);
            buttonNo.Text = StringResource.no_thanks;
            buttonNo.Click += NoClick;
        }

        /// <summary>
        /// The collection price of the chosen service.
        /// </summary>
        private decimal GetCollectionPrice()
        {
            var identifier = SendAnItemProgressModel.Instance.ShippingServiceIdentifier;
            // Zero when there is no services model, no service list, or no service whose
            // identifier equals the stored one exactly; the comparison is case-sensitive. The
            // message and the collection item each call this, so both show the same price while
            // the model and the stored identifier are unchanged.
            return shippingServicesModel?.ShippingServices?.FirstOrDefault(x => x.ShippingServiceIdentifier == identifier)?.CollectionPrice ?? decimal.Zero;
        }

        private void YesClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, BookCollectionOption.Yes);

            var progress = SendAnItemProgressModel.Instance;

            // The collection is of the shipment just made, known by its identifier.
            ConsumerCollectionProgressModel.Pack();
            // Taken only after Pack(), so the fields below are set on the instance current after
            // that call.
            var collection = ConsumerCollectionProgressModel.Instance;
            collection.IsComingFromSendAnItemJourney = true;
            // Replaces any items already in the request with this one item. The package format
            // identifier is the display name with its spaces removed, e.g. "Small parcel" becomes
            // "Smallparcel"; a null name stays null.
            collection.ConsumerCollectionsRequestModel.Items = new List<Item>
            {
                new Item
                {
                    ItemReference = progress.ShipmentIdentifier,
                    ItemPrice = GetCollectionPrice(),
                    PackageFormatIdentifier = progress.PackageFormatDisplayName?.Replace(" ", string.Empty),
                    ItemServiceName = progress.ShippingServiceDisplayName,
                    CollectionTypeDescription = progress.PackageFormatDisplayName,
                    IsEligibleForSafePlace = progress.IsEligibleForCollectionSafePlace,
                    WeightInGrams = progress.Weight
                }
            };
            // Trim covers a missing first or last name: a null first name and "Smith" give "
            // Smith", trimmed to "Smith"; both missing give an empty name. SenderAddressDetails
            // itself must not be null here.
            collection.ConsumerCollectionsRequestModel.SenderDetails = new SenderDetails
            {
                SenderName = $"{progress.SenderAddressDetails.FirstName} {progress.SenderAddressDetails.LastName}".Trim(),
                SenderEmail = progress.SenderAddressDetails.Email
            };

            TransitionHelper.StartActivity<ConsumerCollectionsAddressActivity>(this, thisViewType);
        }

        private void NoClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, BookCollectionOption.No);
            TransitionHelper.StartActivity<SendAnItemSummaryActivity>(this, thisViewType);
        }
    }
}
