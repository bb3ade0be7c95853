using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// First step of sending an item: its weight, chosen from the weight bands. Continue fetches
    /// the services that take that weight and goes on to the size.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemStep1Activity : SendAnItemBaseActivity, INetworkAndHttpClient<SendAnItemShippingServicesModel>
    {
        private LinearLayout llWeights;
        /// <summary>
        /// Kept in the same order as the buttons in llWeights, so weights[i] is the weight of child
        /// i. SelectWeight relies on that.
        /// </summary>
        private readonly List<int> weights = new List<int>();
        private ButtonPrimary buttonContinue;
        private int selectedWeight;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_ItemDetails_ItemWeight;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_step_1);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);
            new RestrictionMenu(this, JourneyType.SendAnItem, StringResource.send_an_item);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.select_your_item_weight, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            // The weight kept from an earlier visit, or from a reset journey, stays selected.
            selectedWeight = SendAnItemProgressModel.Instance.Weight;

            llWeights = FindViewById<LinearLayout>(Resource.Id.ll_weights);
            foreach (var weightKey in ConsumerCollectionsHelper.GetWeightRangeList())
            {
                var weight = ConsumerCollectionsHelper.GetWeightValue(weightKey);
                weights.Add(weight);
                var button = new ButtonSecondary(this) { Text = weightKey };
                // Each loop pass captures its own weight, so every button selects its own band.
                button.Click += (sender, e) => SelectWeight(weight);
                llWeights.AddView(button);
            }

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += ContinueClick;

            // Has to follow the lookup of buttonContinue, since SelectWeight sets its Enabled
            // state.
            SelectWeight(selectedWeight);
        }

        private void SelectWeight(int weight)
        {
            selectedWeight = weight;

            for (var i = 0; i < llWeights.ChildCount; i++)
            {
                // A stored weight that matches no band leaves every button unselected.
                llWeights.GetChildAt(i).Selected = weights[i] == weight;
            }

            // Continue needs a weight that maps back to a band key and is above zero; a weight of
            // 0 keeps it disabled.
            buttonContinue.Enabled = !string.IsNullOrEmpty(ConsumerCollectionsHelper.GetWeightKey(weight)) && weight > 0;
        }

        private void ContinueClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_ItemDetails_ItemWeight.WhatIsTheSizeOfYourItemEvent);

            // The client id for this request is the key stored under "Consumer Collections".
            var clientId = new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key;
            // The answer arrives in Success or FailedNetwork below, through this activity's
            // INetworkAndHttpClient implementation.
            new HttpClientRequestSendAnItemShippingServices(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartShippingServices(selectedWeight);
        }

        void INetworkAndHttpClient<SendAnItemShippingServicesModel>.Success(SendAnItemShippingServicesModel model)
        {
            // An invalid answer, or one without services, shows the general error and stays on
            // this step with the progress model untouched.
            if (!IsValidShippingServicesModel(model) || !model.ShippingServices.Any())
            {
                AlertHelper.ShowOkDialog(this, null, StringResource.sorry_unfortunately_something_went_wrong_please_try_again);
                return;
            }

            shippingServicesModel = model;

            // A different weight may rule out the chosen size and service, so they are chosen
            // again.
            if (SendAnItemProgressModel.Instance.Weight != selectedWeight)
            {
                SendAnItemProgressModel.Instance.Weight = selectedWeight;
                SendAnItemProgressModel.Instance.PackageFormatDisplayName = string.Empty;
                SendAnItemProgressModel.Instance.ShippingServiceIdentifier = string.Empty;
            }

            StartTrackingData();
            TransitionHelper.StartActivity<SendAnItemStep2Activity>(this, thisViewType);
        }

        void INetworkAndHttpClient<SendAnItemShippingServicesModel>.FailedNetwork(NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }
    }
}
