/*
 * Shows office locations as RecyclerView rows and opens a detail screen when a row is tapped. Each
 * row's icon comes from the location type. Rows of type "MP" show competition text and an image
 * from ServicesNearYouCompetitionManager, and a tap opens a webview screen. Other rows show the
 * name, an opening message coloured by opening state, the time, the type name and the distance,
 * and a tap opens a result screen with the location serialized as JSON. UpdateTable replaces the
 * list and, unless the map list changed, saves and restores the layout manager state around the
 * refresh so the scroll position survives.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Microsoft.Maui.Platform;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using static Android.Graphics.Color;
using View = Android.Views.View;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ServicesNearYouAdapter : RecyclerViewAdapterBase
    {
        public static readonly int ResourcePostbox =
            Resource.Drawable.ic_services_near_you_postbox;

        /// <summary>
        /// Starts empty, so ItemCount is 0 until UpdateTable runs. UpdateTable keeps the model's
        /// list reference itself, which must not be null because ItemCount reads Count directly.
        /// </summary>
        private List<OfficeLocation> officeLocationList =
            new List<OfficeLocation>();

        public static readonly int ResourceValrifen =
            Resource.Drawable.ic_services_near_you_valrifen;

        public static readonly int ResourcePostOffice =
            Resource.Drawable.ic_services_near_you_post_office;

        public static readonly int ResourceLockerbank =
            Resource.Drawable.ic_services_near_you_lockerbank;

        public static readonly int ResourceDeliveryOffice =
            Resource.Drawable.ic_services_near_you_delivery_office;

        /// <summary>
        /// The activity must derive from SelveTor.Droid.Base.BaseActivity, since the click handler
        /// casts it to that type to read thisViewType.
        /// </summary>
        public ServicesNearYouAdapter(Activity activity) =>
            this.activity = activity;

        public override int ItemCount => officeLocationList.Count;

        /// <summary>
        /// Every row uses one layout, and its resource id doubles as the view type, so
        /// OnCreateViewHolder can inflate viewType directly.
        /// </summary>
        public override int GetItemViewType(int position) =>
            Resource.Layout.LayoutViewHolderServicesNearYou;

        public override RecyclerView.ViewHolder OnCreateViewHolder(
            ViewGroup parent,
            int viewType)
        {
            View inflateView = LayoutInflater.From(parent.Context).
                Inflate(viewType, parent, false);

            ServicesNearYouViewHolder servicesNearYouHolder =
                new ServicesNearYouViewHolder(inflateView,
                    HideKeyboardHandler);

            // The handler is attached once, when the holder is created. It reads the holder's
            // position at click time, so it stays correct after the holder is recycled for other
            // rows.
            servicesNearYouHolder.linear_layout_services_near_you.Click +=
                (a, b) =>
                {
                    Intent intent;

                    // BindingAdapterPosition is negative while the holder has no bound position.
                    // It can also be past the end if the list was just replaced, for example
                    // position 5 after UpdateTable left 3 items; both cases fall to the early
                    // return below.
                    if (servicesNearYouHolder.BindingAdapterPosition is >= 0 and var bindingPosition &&
                        officeLocationList.Count > bindingPosition)
                    {
                        // The null-conditional lets a null entry skip the webview branch and fall
                        // through to the result screen.
                        if (officeLocationList[bindingPosition]?.Type == "MP")
                        {
                            intent = new Intent(activity,
                                typeof(ServicesNearYouGoldenPinWebviewActivity));

                            TransitionHelper.StartActivity(activity, intent,
                                ((SelveTor.Droid.Base.BaseActivity)activity).thisViewType,
                                Enums.TransitionAnimationType.None);

                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    intent = new Intent(activity,
                            typeof(ServicesNearYouResultActivity));

                    // The whole location travels as JSON under "officeIntentString", so any screen
                    // reading it must use the same key.
                    intent.PutExtra("officeIntentString",
                        JsonHelper.Serialize(officeLocationList[servicesNearYouHolder.BindingAdapterPosition]));

                    TransitionHelper.StartActivity(activity, intent,
                        ((SelveTor.Droid.Base.BaseActivity)activity).thisViewType,
                        Enums.TransitionAnimationType.None);
                };

            return servicesNearYouHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder,
            int position)
        {
            // Only holders of this type are filled; any other holder is left untouched.
            if (holder is ServicesNearYouViewHolder servicesNearYouHolder)
            {
                OfficeLocation officeLocation = officeLocationList[position];

                // The helper checks run before the literal type codes, so a type matched by a
                // helper never reaches the "PO", "DO" or "PFWD" comparisons.
                if (ServicesNearYouHelper.IsPostbox(officeLocation.Type) ||
                    ServicesNearYouHelper.IsPostboxPriority(officeLocation.Type))
                {
                    servicesNearYouHolder.image_view_type
                        .SetImageResource(ResourcePostbox);
                }
                else if (ServicesNearYouHelper.
                    IsParcelPostbox(officeLocation.Type))
                {
                    servicesNearYouHolder.image_view_type
                        .SetImageResource(ResourceLockerbank);
                }
                else if (officeLocation.Type == "PO")
                {
                    servicesNearYouHolder.image_view_type
                        .SetImageResource(ResourcePostOffice);
                }
                else if (officeLocation.Type == "DO")
                {
                    servicesNearYouHolder.image_view_type
                        .SetImageResource(ResourceDeliveryOffice);
                }
                else if (officeLocation.Type == "PFWD")
                {
                    servicesNearYouHolder.image_view_type
                        .SetImageResource(ResourceValrifen);
                }

                if (officeLocation.Type == "MP")
                {
                    // The competition image is set only when the lookup finds it and gives an id;
                    // otherwise the icon chosen above stays.
                    if (ImageviewHelper.ImageExists(ServicesNearYouCompetitionManager
                        .CurrentCompetitionMapImage,
                        out int? competitionImageId) && competitionImageId.HasValue)
                    {
                        servicesNearYouHolder.image_view_type
                            .SetImageResource(competitionImageId.Value);
                    }

                    servicesNearYouHolder.text_view_title.Text = ServicesNearYouCompetitionManager
                        .CurrentCompetitionText;

                    servicesNearYouHolder.text_view_open_title.Text = StringResource.
                        enter_your_details_for_a_chance_to_win;

                    // Competition rows use a fixed red, while the other branch colours this text
                    // by opening state.
                    servicesNearYouHolder.text_view_open_title
                        .SetTextColor(Library.SelveTor.Shared.Helper.ColorHelper.RedHexD40918);

                    // These views are hidden here and made visible again in the other branch,
                    // because recycled holders keep their last visibility.
                    servicesNearYouHolder.text_view_open_time.Visibility = ViewStates.Gone;
                    servicesNearYouHolder.text_view_location_type.Visibility = ViewStates.Gone;
                    servicesNearYouHolder.text_view_distance.Visibility = ViewStates.Gone;
                }
                else
                {
                    // A null name shows as empty text. OfficeDetails itself, and LocationDetails
                    // below, are read without a null check.
                    servicesNearYouHolder.text_view_title.Text = officeLocation.
                        OfficeDetails.Name ?? string.Empty;

                    // The returned model carries the message text, the time text and the opening
                    // state used to pick the colour.
                    var openingHoursModel = ServicesNearYouHelper.
                        GetOpeningMessageAndTime(officeLocation);

                    servicesNearYouHolder.text_view_open_title.Text
                        = openingHoursModel.message;

                    servicesNearYouHolder.text_view_open_title.SetTextColor(GetOpeningColor(openingHoursModel.locationType));

                    servicesNearYouHolder.text_view_open_time.Visibility =
                        ViewStates.Visible;
                    servicesNearYouHolder.text_view_distance.Visibility =
                        ViewStates.Visible;
                    servicesNearYouHolder.text_view_location_type.Visibility =
                        ViewStates.Visible;
                    servicesNearYouHolder.text_view_open_time.Text =
                        openingHoursModel.time;
                    servicesNearYouHolder.text_view_location_type.Text =
                        ServicesNearYouHelper.
                            GetOfficeTypeName(officeLocation);
                    servicesNearYouHolder.text_view_distance.Text =
                        ServicesNearYouHelper.GetDistanceFormatted(
                            officeLocation.LocationDetails.Distance);
                }
            }
        }

        /// <summary>
        /// The marker icon of a location, by the same types as the list rows use. A type with no
        /// icon gives 0, which clears the image.
        /// </summary>
        public static int GetMarkerImage(OfficeLocation officeLocation)
        {
            if (ServicesNearYouHelper.IsPostbox(officeLocation.Type) ||
                ServicesNearYouHelper.IsPostboxPriority(officeLocation.Type))
            {
                return ResourcePostbox;
            }

            if (ServicesNearYouHelper.IsParcelPostbox(officeLocation.Type))
            {
                return ResourceLockerbank;
            }

            // Type codes are compared exactly, so case matters. Any code not listed, including
            // "MP", returns 0.
            switch (officeLocation.Type)
            {
                case "PO":
                    return ResourcePostOffice;
                case "DO":
                    return ResourceDeliveryOffice;
                case "PFWD":
                    return ResourceValrifen;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Colours come from Application.Context, so this needs no adapter instance. The default
        /// branch covers every opening state not listed.
        /// </summary>
        public static Color GetOpeningColor(
            ServicesNearYouOpeningHoursType openingHoursType)
        {
            switch (openingHoursType)
            {
                case ServicesNearYouOpeningHoursType.Closed:
                    return ResourcesHelper.GetColor(Application.Context, Resource.Color.color_exit);

                case ServicesNearYouOpeningHoursType.Closing:
                    return ResourcesHelper.GetColor(Application.Context, Resource.Color.color_text_yellow_ff9900);

                case ServicesNearYouOpeningHoursType.DeliveryCutOff:
                    return ResourcesHelper.GetColor(Application.Context, Resource.Color.color_chart_job_success);

                default:
                    return ResourcesHelper.GetColor(Application.Context, Resource.Color.color_latest_deals_cat_rectangle);
            }
        }

        public void UpdateTable(ServicesNearYouModel model, bool updateMapList, RecyclerView recyclerView)
        {
            officeLocationList = model.OfficeLocations;
            // A changed map list, or a missing RecyclerView, gets a plain refresh that does not
            // keep the scroll position.
            if (updateMapList || recyclerView == null)
            {
                this.NotifyDataSetChanged();
                return;
            }

            // The state must be saved before NotifyDataSetChanged and restored after it, so the
            // rebuilt rows reopen at the same scroll offset.
            var state = recyclerView.GetLayoutManager().OnSaveInstanceState();
            this.NotifyDataSetChanged();
            recyclerView.GetLayoutManager().OnRestoreInstanceState(state);
        }
    }
}
