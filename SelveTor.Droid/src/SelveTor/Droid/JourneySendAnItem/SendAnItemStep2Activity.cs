using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SendAnItem;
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
    /// Second step: the size of the item, as one of the package formats the services offer for
    /// its weight. The size can also be measured with the AR parcel sizer, which hands back the
    /// format it found.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemStep2Activity : SendAnItemBaseActivity
    {
        /// <summary>
        /// Extra names for the result of the AR measure activity; only the display name is read
        /// here.
        /// </summary>
        public static string KeyPackageFormatIdentifier = "key_package_format_identifier";
        public static string KeyPackageFormatDisplayName = "key_package_format_display_name";

        /// <summary>
        /// Matched in OnActivityResult so that only the AR measure result is acted on.
        /// </summary>
        private const int RequestCodeArMeasure = 400;

        private SendAnItemParcelModel parcelCatalog;
        private LinearLayout llPackageFormats;
        private ButtonPrimary buttonContinue;
        private string selectedDisplayName;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_WhatSizeIsYourItem;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_step_2);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.select_the_size_of_your_item, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            // Catalog entry i becomes child i of llPackageFormats. SelectPackageFormat relies on
            // that order.
            parcelCatalog = SendAnItemHelper.GetArMeasureParcelCatalog(shippingServicesModel);

            llPackageFormats = FindViewById<LinearLayout>(Resource.Id.ll_package_formats);
            for (var i = 0; i < parcelCatalog.NumParcels; i++)
            {
                var page = parcelCatalog[i];
                var button = new ButtonSecondary(this)
                {
                    Text = string.IsNullOrEmpty(page.Price) ? page.Title : $"{page.Title} - {StringResource.from} {page.Price}"
                };
                // Selection goes by Caption, the value stored as the package format display name,
                // not by the shown title.
                button.Click += (sender, e) => SelectPackageFormat(page.Caption);
                llPackageFormats.AddView(button);
            }

            var buttonArMeasure = FindViewById<ButtonSecondary>(Resource.Id.button_ar_measure);
            buttonArMeasure.Text = StringResource.check_your_item_size_using_augmented_reality;
            buttonArMeasure.Click += ArMeasureClick;

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ContinueClick;

            // Restores the stored format, and must follow the lookup of buttonContinue. An empty
            // stored name, as left after a weight change, matches only an empty caption, so
            // Continue normally stays disabled.
            SelectPackageFormat(SendAnItemProgressModel.Instance.PackageFormatDisplayName);
        }

        private void SelectPackageFormat(string displayName)
        {
            // Cleared first so a name that matches nothing leaves no choice. Matching ignores
            // case, and the catalog's own spelling is kept. If two captions match, both buttons
            // show selected and the later one is kept.
            selectedDisplayName = null;

            for (var i = 0; i < parcelCatalog.NumParcels; i++)
            {
                var selected = string.Equals(parcelCatalog[i].Caption, displayName, StringComparison.OrdinalIgnoreCase);
                llPackageFormats.GetChildAt(i).Selected = selected;
                if (selected)
                {
                    selectedDisplayName = parcelCatalog[i].Caption;
                }
            }

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_max_dimensions), SendAnItemHelper.GetPackageMaxDimensionMessage(selectedDisplayName), FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            buttonContinue.Enabled = selectedDisplayName != null;
        }

        private void ArMeasureClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_WhatSizeIsYourItem.ParcelSizerEvent);
            TransitionHelper.StartActivityForResult(this, new Intent(this, typeof(SendAnItemArMeasureActivity)), RequestCodeArMeasure, thisViewType);
        }

        /// <summary>
        /// Only Ok carries a format; a back press (FirstUser) or a failed AR start (Canceled)
        /// leaves the choice as it was.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // An Ok result without the display name extra passes null, which matches only a null
            // caption.
            if (requestCode == RequestCodeArMeasure && resultCode == Result.Ok && data != null)
            {
                SelectPackageFormat(data.GetStringExtra(KeyPackageFormatDisplayName));
            }
        }

        private void ContinueClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_WhatSizeIsYourItem.ChooseOptionsEvent);

            // Another size may not be sent with the chosen service, so the service is chosen again.
            if (!string.Equals(SendAnItemProgressModel.Instance.PackageFormatDisplayName, selectedDisplayName, StringComparison.OrdinalIgnoreCase))
            {
                // Reached only when the name differs beyond letter case; a change of case alone
                // keeps the chosen service.
                SendAnItemProgressModel.Instance.PackageFormatDisplayName = selectedDisplayName;
                SendAnItemProgressModel.Instance.ShippingServiceIdentifier = string.Empty;
            }

            TransitionHelper.StartActivity<SendAnItemStep4Activity>(this, thisViewType);
        }
    }
}
