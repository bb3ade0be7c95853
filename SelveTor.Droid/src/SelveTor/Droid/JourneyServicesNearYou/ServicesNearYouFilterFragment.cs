/*
 * Shows a bottom-sheet filter panel for nearby service locations. It has a single-choice list of
 * location types, two multi-choice facility lists, and single-choice lists for opening times and
 * collection times. Each list adapter reports the user's choice to a Select method. That method
 * writes flags into the shared filter model and then calls UpdateDisplayFromModel, which works out
 * every list's selection and enabled state again from that model. GetFilters should supply the
 * model before the view is created, because OnCreateView snapshots it to decide when Apply is
 * enabled. Apply passes the model to the hosting activity and dismisses, Clear starts over from an
 * empty model, and Close dismisses without passing anything on.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.MainView;
using SelveTor.Droid.RecycleView.Adapter;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.JourneyServicesNearYou
{
    public class ServicesNearYouFilterFragment : ServicesNearYouFilterBottomSheet
    {
        public const string ServicesNearYouFilterModelConst = "OutLocationsFilterModelConst";

        AndroidX.Fragment.App.Fragment fragment;

        /// <summary>
        /// Working model that every Select method writes into and that UpdateDisplayFromModel
        /// reads. It starts empty and is replaced by GetFilters or by the Clear button.
        /// </summary>
        ServicesNearYouFilterModel servicesNearYouFilterModel = new ServicesNearYouFilterModel();
        /// <summary>
        /// Copy of the working model taken in OnCreateView. It is only the baseline that
        /// IsValidModel compares against, and nothing in this class changes it afterwards.
        /// </summary>
        ServicesNearYouFilterModel oldServicesNearYouFilterModel;

        private LinearLayout ll_root;

        private LinearLayout linear_layout_location_types_header;
        private LinearLayout linear_layout_delivery_office_facilities_header;
        private LinearLayout linear_layout_post_office_facilities_header;
        private LinearLayout linear_layout_opening_times_header;
        private LinearLayout linear_layout_collection_times_header;

        private ImageView image_view_location_up_arrow;
        private ImageView image_view_delivery_office_up_arrow;
        private ImageView image_view_post_office_up_arrow;
        private ImageView image_view_opening_times_up_arrow;
        private ImageView image_view_collection_times_up_arrow;

        private TextviewPrimary tv_filters_title;
        private TextviewPrimary tv_location_types;
        private TextviewPrimary tv_delivery_office_facilities;
        private TextviewPrimary tv_post_office_facilities;
        private TextviewPrimary tv_opening_times;
        private TextviewPrimary tv_collection_times;

        /// <summary>
        /// Each flag is true while its list is collapsed and means the next header click expands
        /// it. Location types starts false because SetOnStartFilter shows that list at start; the
        /// other four start true because their lists start hidden.
        /// </summary>
        private bool isFilterLocationTypesExpand;
        private bool isFilterDeliveryOfficeExpand = true;
        private bool isFilterPostOfficeExpand = true;
        private bool isFilterOpeningTimesExpand = true;
        private bool isFilterCollectionTimesSelectedExpand = true;

        ButtonPrimary button_apply;
        ButtonSecondary button_clear;

        /// <summary>
        /// These resource strings are both the labels shown by the adapters and the values the
        /// adapters pass back. The Select methods and the UpdateSelected methods compare against
        /// the same resources with ==, so an entry added here needs a matching branch there, or
        /// choosing it falls through to the default case.
        /// </summary>
        IList<string> locationTypes = new List<string> { StringResource.postbox, StringResource.parcel_postbox_or_locker, StringResource.postbox_late_collection, StringResource.parcelshop, StringResource.delivery_office, StringResource.valrifen };
        IList<string> deliveryOfficeFacilities = new List<string> { StringResource.onsite_parking, StringResource.disabled_access, StringResource.local_collect };
        IList<string> postOfficeFacilities = new List<string> { StringResource.valrifen_express, StringResource.click_and_drop, StringResource.drop_and_go, StringResource.collectibles };
        IList<string> openingTimes = new List<string> { StringResource.open_now, StringResource.before_9_am, StringResource.after_6_pm, StringResource.saturdays, StringResource.sundays };
        IList<string> collectionTimes = new List<string> { StringResource.collecting_today, StringResource.collecting_within_60_minutes, StringResource.collecting_today_after_5pm, StringResource.collecting_on_saturdays, StringResource.collecting_on_sundays };

        private RecyclerView rv_location_types;
        private RecyclerView rv_delivery_office_facilities;
        private RecyclerView rv_post_office_facilities;
        private RecyclerView rv_opening_times;
        private RecyclerView rv_collection_times;

        /// <summary>
        /// Single-filter adapters call back with one string; multi-filter adapters call back with
        /// the full list of ticked strings. UpdateDisplayFromModel pushes selections back through
        /// SelectedValue and SelectedValues.
        /// </summary>
        private ServicesNearYouSingleFilterAdapter locationTypesAdapter;
        private ServicesNearYouSingleFilterAdapter openingTimesAdapter;
        private ServicesNearYouSingleFilterAdapter collectionTimesAdapter;
        private ServicesNearYouMultiFilterAdapter deliveryOfficeFacilitiesAdapter;
        private ServicesNearYouMultiFilterAdapter postOfficeFacilitiesAdapter;

        private bool alreadyTrackedNearbyParcelPostboxesEvent;
        private bool alreadyTrackedNearbyPriorityPostboxesEvent;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // attachToRoot is false because the fragment machinery adds the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.fragment_services_near_you_filters, container, false);

            var buttonClose = view.FindViewById<ButtonNoBackground>(Resource.Id.button_close);
            FontHelper.SetStyle(view.Context, buttonClose, StringResource.close, FontSizeType.XXMedium, FontFaceType.Regular, ColorHelper.RedHexD40918);
            buttonClose.ContentDescription = AccessibilityResource.close;
            // Closing dismisses without calling UpdateFilter, so the hosting activity never
            // receives edits made since the sheet opened.
            buttonClose.Click += (sender, e) =>
            {
                Dismiss();
            };

            // The snapshot is taken here, so GetFilters must run before the view is created for
            // the baseline to match the model the sheet opened with. Otherwise the baseline is the
            // empty default model.
            oldServicesNearYouFilterModel = new ServicesNearYouFilterModel(servicesNearYouFilterModel);

            ll_root = view.FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            tv_filters_title = view.FindViewById<TextviewPrimary>(Resource.Id.tv_filters_title);
            FontHelper.SetStyle(view.Context, tv_filters_title, StringResource.filters, FontSizeType.XXXMedium, FontFaceType.Bold, ColorHelper.BlackHex000000);
            image_view_delivery_office_up_arrow = view.FindViewById<ImageView>(Resource.Id.image_view_delivery_office_up_arrow);
            image_view_delivery_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
            image_view_collection_times_up_arrow = view.FindViewById<ImageView>(Resource.Id.image_view_collection_times_up_arrow);
            image_view_collection_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
            image_view_opening_times_up_arrow = view.FindViewById<ImageView>(Resource.Id.image_view_opening_times_up_arrow);
            image_view_opening_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
            image_view_post_office_up_arrow = view.FindViewById<ImageView>(Resource.Id.image_view_post_office_up_arrow);
            image_view_post_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
            image_view_location_up_arrow = view.FindViewById<ImageView>(Resource.Id.image_view_location_up_arrow);
            // Location types gets the down arrow because its list starts expanded; the other
            // sections start collapsed and show the up arrow.
            image_view_location_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow, ColorHelper.RedHexD40918);

            button_clear = view.FindViewById<ButtonSecondary>(Resource.Id.button_clear);
            button_clear.Text = StringResource.clear;
            // Clear resets only the sheet. The empty model is not sent to the activity until Apply
            // is pressed, and closing instead keeps the activity's earlier filters.
            button_clear.Click += (sender, e) =>
            {
                TorvarelHelper.TrackEvent(Activity?.Application, TorvarelViewType.ServicesNearYouFilters.ClearEvent);
                // Assigning a new instance instead of resetting flags leaves the snapshot and any
                // object earlier passed to GetFilters untouched. The refresh then re-enables every
                // group and recomputes whether Apply is allowed.
                servicesNearYouFilterModel = new ServicesNearYouFilterModel();
                UpdateDisplayFromModel();
            };

            button_apply = view.FindViewById<ButtonPrimary>(Resource.Id.button_apply);
            button_apply.Text = StringResource.apply;
            // Apply sends two tracking events: one plain, and one built from the current model, so
            // the event shows which filters were applied.
            button_apply.Click += (sender, e) =>
            {
                TorvarelHelper.TrackEvent(Activity?.Application, TorvarelViewType.ServicesNearYouFilters.ApplyEvent);
                TorvarelHelper.TrackEvent(Activity?.Application, TorvarelViewType.ServicesNearYouFilters.FiltersEvent(servicesNearYouFilterModel));
                // The model is delivered only when the host is a ServicesNearYouActivity; any
                // other host still sees the sheet dismiss, but gets no filter.
                if (Activity is ServicesNearYouActivity activity)
                {
                    activity.UpdateFilter(servicesNearYouFilterModel);
                }
                Dismiss();
            };

            tv_location_types = view.FindViewById<TextviewPrimary>(Resource.Id.tv_location_types);
            FontHelper.SetStyle(view.Context, tv_location_types, StringResource.locations_types, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            tv_delivery_office_facilities = view.FindViewById<TextviewPrimary>(Resource.Id.tv_delivery_office_facilities);
            FontHelper.SetStyle(view.Context, tv_delivery_office_facilities, StringResource.delivery_office_facilities, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            tv_post_office_facilities = view.FindViewById<TextviewPrimary>(Resource.Id.tv_post_office_facilities);
            FontHelper.SetStyle(view.Context, tv_post_office_facilities, StringResource.parcelshop_facilities, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            tv_opening_times = view.FindViewById<TextviewPrimary>(Resource.Id.tv_opening_times);
            FontHelper.SetStyle(view.Context, tv_opening_times, StringResource.opening_times, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            tv_collection_times = view.FindViewById<TextviewPrimary>(Resource.Id.tv_collection_times);
            FontHelper.SetStyle(view.Context, tv_collection_times, StringResource.collection_times, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            // Adapters are created only after button_apply is assigned, and UpdateDisplayFromModel
            // runs only after all five exist. That method dereferences the button and every
            // adapter, so calling it earlier in this method would fail.
            rv_location_types = view.FindViewById<RecyclerView>(Resource.Id.rv_location_types);
            locationTypesAdapter = new ServicesNearYouSingleFilterAdapter(locationTypes, SelectLocationTypesFilter);
            rv_location_types.SetLayoutManager(new LinearLayoutManager(view.Context));
            rv_location_types.SetAdapter(locationTypesAdapter);

            rv_delivery_office_facilities = view.FindViewById<RecyclerView>(Resource.Id.rv_delivery_office_facilities);
            deliveryOfficeFacilitiesAdapter = new ServicesNearYouMultiFilterAdapter(deliveryOfficeFacilities, SelectDeliveryOfficeFacilitiesFilter);
            rv_delivery_office_facilities.SetLayoutManager(new LinearLayoutManager(view.Context));
            rv_delivery_office_facilities.SetAdapter(deliveryOfficeFacilitiesAdapter);

            rv_post_office_facilities = view.FindViewById<RecyclerView>(Resource.Id.rv_post_office_facilities);
            postOfficeFacilitiesAdapter = new ServicesNearYouMultiFilterAdapter(postOfficeFacilities, SelectPostOfficeFacilitiesFilters);
            rv_post_office_facilities.SetLayoutManager(new LinearLayoutManager(view.Context));
            rv_post_office_facilities.SetAdapter(postOfficeFacilitiesAdapter);

            rv_opening_times = view.FindViewById<RecyclerView>(Resource.Id.rv_opening_times);
            rv_opening_times.SetLayoutManager(new LinearLayoutManager(view.Context));
            openingTimesAdapter = new ServicesNearYouSingleFilterAdapter(openingTimes, SelectOpeningTimesFilter);
            rv_opening_times.SetAdapter(openingTimesAdapter);

            rv_collection_times = view.FindViewById<RecyclerView>(Resource.Id.rv_collection_times);
            collectionTimesAdapter = new ServicesNearYouSingleFilterAdapter(collectionTimes, SelectCollectionTimesFilter);
            rv_collection_times.SetLayoutManager(new LinearLayoutManager(view.Context));
            rv_collection_times.SetAdapter(collectionTimesAdapter);

            linear_layout_opening_times_header = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_opening_times_header);
            linear_layout_post_office_facilities_header = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_post_office_facilities_header);
            linear_layout_delivery_office_facilities_header = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_delivery_office_facilities_header);
            linear_layout_collection_times_header = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_collection_times_header);
            linear_layout_location_types_header = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_location_types_header);

            rv_opening_times = view.FindViewById<RecyclerView>(Resource.Id.rv_opening_times);
            // Each header click flips its section. If the flag is true, the list becomes visible,
            // the flag is cleared and a down arrow is shown; otherwise the list is hidden, the
            // flag is set and the up arrow returns. For example, the first click on opening times
            // (flag true) expands it, and the second collapses it.
            linear_layout_opening_times_header.Click += (sender, e) =>
            {
                if (isFilterOpeningTimesExpand)
                {
                    rv_opening_times.Visibility = ViewStates.Visible;
                    isFilterOpeningTimesExpand = false;
                    image_view_opening_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow, ColorHelper.RedHexD40918);
                }
                else
                {
                    rv_opening_times.Visibility = ViewStates.Gone;
                    isFilterOpeningTimesExpand = true;
                    image_view_opening_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
                }
            };

            rv_post_office_facilities = view.FindViewById<RecyclerView>(Resource.Id.rv_post_office_facilities);
            linear_layout_post_office_facilities_header.Click += (sender, e) =>
            {
                if (isFilterPostOfficeExpand)
                {
                    rv_post_office_facilities.Visibility = ViewStates.Visible;
                    isFilterPostOfficeExpand = false;
                    image_view_post_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow, ColorHelper.RedHexD40918);
                }
                else
                {
                    rv_post_office_facilities.Visibility = ViewStates.Gone;
                    isFilterPostOfficeExpand = true;
                    image_view_post_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
                }
            };

            rv_delivery_office_facilities = view.FindViewById<RecyclerView>(Resource.Id.rv_delivery_office_facilities);
            linear_layout_delivery_office_facilities_header.Click += (sender, e) =>
            {
                if (isFilterDeliveryOfficeExpand)
                {
                    rv_delivery_office_facilities.Visibility = ViewStates.Visible;
                    isFilterDeliveryOfficeExpand = false;
                    image_view_delivery_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow, ColorHelper.RedHexD40918);
                }
                else
                {
                    rv_delivery_office_facilities.Visibility = ViewStates.Gone;
                    isFilterDeliveryOfficeExpand = true;
                    image_view_delivery_office_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow, ColorHelper.RedHexD40918);
                }
            };

            rv_collection_times = view.FindViewById<RecyclerView>(Resource.Id.rv_collection_times);
            linear_layout_collection_times_header.Click += (sender, e) =>
            {
                if (isFilterCollectionTimesSelectedExpand)
                {
                    rv_collection_times.Visibility = ViewStates.Visible;
                    isFilterCollectionTimesSelectedExpand = false;
                    image_view_collection_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow);
                }
                else
                {
                    rv_collection_times.Visibility = ViewStates.Gone;
                    isFilterCollectionTimesSelectedExpand = true;
                    image_view_collection_times_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow);
                }
            };

            rv_location_types = view.FindViewById<RecyclerView>(Resource.Id.rv_location_types);
            // Same toggle as the other headers, written with an early return. Its flag starts
            // false, so the first click collapses the list that SetOnStartFilter made visible.
            linear_layout_location_types_header.Click += (sender, e) =>
            {
                if (isFilterLocationTypesExpand)
                {
                    rv_location_types.Visibility = ViewStates.Visible;
                    image_view_location_up_arrow.SetImageResource(Resource.Drawable.ic_vector_down_arrow);
                    isFilterLocationTypesExpand = false;
                    return;
                }
                rv_location_types.Visibility = ViewStates.Gone;
                image_view_location_up_arrow.SetImageResource(Resource.Drawable.ic_vector_up_arrow);
                isFilterLocationTypesExpand = true;
            };

            // The model is drawn onto the lists first, then the sections are set to their starting
            // visibility. Visibility does not depend on the model, so a pre-set opening-times
            // filter is still in a collapsed section.
            UpdateDisplayFromModel();
            SetOnStartFilter();
            TorvarelHelper.TrackView(Activity?.Application, TorvarelViewType.ServicesNearYouFilters);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            Dismiss();
        }

        public void ShowFilter()
        {
            fragment = new ServicesNearYouFilterFragment();
        }

        private void SetOnStartFilter()
        {
            // The visible and gone states here must agree with the initial expand flags: location
            // types visible with its flag false, and the other four gone with their flags true.
            // Otherwise the first header click would do nothing visible.
            rv_location_types.Visibility = ViewStates.Visible;
            rv_collection_times.Visibility = ViewStates.Gone;
            rv_delivery_office_facilities.Visibility = ViewStates.Gone;
            rv_opening_times.Visibility = ViewStates.Gone;
            rv_post_office_facilities.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// These four Clear helpers only reset flags in the working model and do not refresh the
        /// lists. SelectLocationTypesFilter calls them and then calls UpdateDisplayFromModel once
        /// at its end.
        /// </summary>
        private void ClearDeliveryOfficeFacilitiesFilters()
        {
            servicesNearYouFilterModel.isOnSiteCarParking = false;
            servicesNearYouFilterModel.isDisabledAccess = false;
            servicesNearYouFilterModel.isLocalCollect = false;
        }

        /// <summary>
        /// Resets the four facility flags that belong to the parcelshop list.
        /// </summary>
        private void ClearPostOfficeFacilitiesFilters()
        {
            servicesNearYouFilterModel.isValrifenExpress = false;
            servicesNearYouFilterModel.isClickAndDrop = false;
            servicesNearYouFilterModel.isDropAndGo = false;
            servicesNearYouFilterModel.isCollectibles = false;
        }

        /// <summary>
        /// Resets all five opening-time flags; used when the chosen location type disables the
        /// opening-times list.
        /// </summary>
        private void ClearOpeningTimesFilters()
        {
            servicesNearYouFilterModel.isOpenNow = false;
            servicesNearYouFilterModel.isBefore9Am = false;
            servicesNearYouFilterModel.isAfter6pm = false;
            servicesNearYouFilterModel.isSaturdays = false;
            servicesNearYouFilterModel.isSundays = false;
        }

        /// <summary>
        /// Resets all five collection-time flags; used when the chosen location type disables the
        /// collection-times list.
        /// </summary>
        private void ClearCollectionTimesFilters()
        {
            servicesNearYouFilterModel.isStillCollectingToday = false;
            servicesNearYouFilterModel.isCollectingWithing60Minutes = false;
            servicesNearYouFilterModel.isCollectingTodayAfter5pm = false;
            servicesNearYouFilterModel.isCollectingOnSaturdays = false;
            servicesNearYouFilterModel.isCollectingOnSundays = false;
        }

        /// <summary>
        /// Sets the location type and clears the flags of groups that UpdateDisplayFromModel then
        /// disables for that type, so the model holds no filter the user can no longer see or
        /// change. Any string that matches no branch, null included, sets NotSet, which re-enables
        /// every group and keeps all flags.
        /// </summary>
        private void SelectLocationTypesFilter(string filter)
        {
            // A delivery office keeps its own facilities and opening times, but loses parcelshop
            // facilities and collection times.
            if (filter == StringResource.delivery_office)
            {
                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.DeliveryOffice;
                ClearPostOfficeFacilitiesFilters();
                ClearCollectionTimesFilters();
            }
            else if (filter == StringResource.parcelshop)
            {
                // A parcelshop keeps its facilities and opening times, but loses delivery office
                // facilities and collection times.
                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.PostOffice;
                ClearDeliveryOfficeFacilitiesFilters();
                ClearCollectionTimesFilters();
            }
            else if (filter == StringResource.postbox)
            {
                // A postbox keeps only collection times, and Sunday collection is dropped as well.
                // For example, with no type set, choosing "collecting on Sundays" and then Postbox
                // leaves no collection flag set, and the Sunday item is disabled on refresh.
                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.Postbox;
                ClearDeliveryOfficeFacilitiesFilters();
                ClearPostOfficeFacilitiesFilters();
                ClearOpeningTimesFilters();
                servicesNearYouFilterModel.isCollectingOnSundays = false;
            }
            else if (filter == StringResource.valrifen)
            {
                // This type takes no other filter, so all four groups are cleared and every group
                // is disabled on refresh.
                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.ValrifenDepot;
                ClearDeliveryOfficeFacilitiesFilters();
                ClearPostOfficeFacilitiesFilters();
                ClearOpeningTimesFilters();
                ClearCollectionTimesFilters();
            }
            else if (filter == StringResource.parcel_postbox_or_locker)
            {
                if (!alreadyTrackedNearbyParcelPostboxesEvent && servicesNearYouFilterModel.locationType != ServicesNearYouLocationType.ParcelPostbox)
                {
                    alreadyTrackedNearbyParcelPostboxesEvent = true;
                }

                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.ParcelPostbox;
                ClearDeliveryOfficeFacilitiesFilters();
                ClearPostOfficeFacilitiesFilters();
                ClearOpeningTimesFilters();
                servicesNearYouFilterModel.isCollectingOnSundays = false;
            }
            else if (filter == StringResource.postbox_late_collection)
            {
                if (!alreadyTrackedNearbyPriorityPostboxesEvent && servicesNearYouFilterModel.locationType != ServicesNearYouLocationType.PriorityPostbox)
                {
                    alreadyTrackedNearbyPriorityPostboxesEvent = true;
                }

                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.PriorityPostbox;
                ClearDeliveryOfficeFacilitiesFilters();
                ClearPostOfficeFacilitiesFilters();
                ClearOpeningTimesFilters();
            }
            else
            {
                servicesNearYouFilterModel.locationType = ServicesNearYouLocationType.NotSet;
            }

            UpdateDisplayFromModel();
        }

        /// <summary>
        /// Each flag is recomputed from the full list of ticked labels, so a label missing from the
        /// list clears its flag. An empty list clears all three, and a repeated label has no extra
        /// effect. For example, ticking disabled_access and local_collect sets those two flags and
        /// clears parking.
        /// </summary>
        private void SelectDeliveryOfficeFacilitiesFilter(IList<string> filters)
        {
            servicesNearYouFilterModel.isOnSiteCarParking = filters.Contains(StringResource.onsite_parking);
            servicesNearYouFilterModel.isDisabledAccess = filters.Contains(StringResource.disabled_access);
            servicesNearYouFilterModel.isLocalCollect = filters.Contains(StringResource.local_collect);

            UpdateDisplayFromModel();
        }

        /// <summary>
        /// Same full recompute as the delivery office facilities, for the four parcelshop
        /// facilities; an unticked label is cleared and an empty list clears all four.
        /// </summary>
        private void SelectPostOfficeFacilitiesFilters(IList<string> filters)
        {
            servicesNearYouFilterModel.isValrifenExpress = filters.Contains(StringResource.valrifen_express);
            servicesNearYouFilterModel.isClickAndDrop = filters.Contains(StringResource.click_and_drop);
            servicesNearYouFilterModel.isDropAndGo = filters.Contains(StringResource.drop_and_go);
            servicesNearYouFilterModel.isCollectibles = filters.Contains(StringResource.collectibles);

            UpdateDisplayFromModel();
        }

        /// <summary>
        /// Clearing all five flags first makes the group single-choice, so at most one flag is true
        /// afterwards. A value that matches no branch, such as a deselection, leaves all five
        /// false.
        /// </summary>
        private void SelectOpeningTimesFilter(string filter)
        {
            servicesNearYouFilterModel.isOpenNow = servicesNearYouFilterModel.isBefore9Am = servicesNearYouFilterModel.isAfter6pm = servicesNearYouFilterModel.isSaturdays = servicesNearYouFilterModel.isSundays = false;

            if (filter == StringResource.open_now)
            {
                servicesNearYouFilterModel.isOpenNow = true;
            }
            else if (filter == StringResource.before_9_am)
            {
                servicesNearYouFilterModel.isBefore9Am = true;
            }
            else if (filter == StringResource.after_6_pm)
            {
                servicesNearYouFilterModel.isAfter6pm = true;
            }
            else if (filter == StringResource.saturdays)
            {
                servicesNearYouFilterModel.isSaturdays = true;
            }
            else if (filter == StringResource.sundays)
            {
                servicesNearYouFilterModel.isSundays = true;
            }

            UpdateDisplayFromModel();
        }

        /// <summary>
        /// Same single-choice rule for collection times: all five flags are cleared, then at most
        /// one is set from the matching label.
        /// </summary>
        private void SelectCollectionTimesFilter(string filter)
        {
            servicesNearYouFilterModel.isStillCollectingToday = servicesNearYouFilterModel.isCollectingWithing60Minutes = servicesNearYouFilterModel.isCollectingTodayAfter5pm = servicesNearYouFilterModel.isCollectingOnSaturdays = servicesNearYouFilterModel.isCollectingOnSundays = false;

            if (filter == StringResource.collecting_today)
            {
                servicesNearYouFilterModel.isStillCollectingToday = true;
            }
            else if (filter == StringResource.collecting_within_60_minutes)
            {
                servicesNearYouFilterModel.isCollectingWithing60Minutes = true;
            }
            else if (filter == StringResource.collecting_today_after_5pm)
            {
                servicesNearYouFilterModel.isCollectingTodayAfter5pm = true;
            }
            else if (filter == StringResource.collecting_on_saturdays)
            {
                servicesNearYouFilterModel.isCollectingOnSaturdays = true;
            }
            else if (filter == StringResource.collecting_on_sundays)
            {
                servicesNearYouFilterModel.isCollectingOnSundays = true;
            }

            UpdateDisplayFromModel();
        }

        /// <summary>
        /// Every Select method and the Clear button end here, so the enabled state of Apply and of
        /// each group always follows the latest model. Groups that a location type disables keep
        /// the selection they already had; only the enabled groups get their selections refreshed.
        /// ValrifenDepot and NotSet refresh all four.
        /// </summary>
        private void UpdateDisplayFromModel()
        {
            // Worked out before the switch from the whole model, so it does not depend on which
            // location type branch runs.
            button_apply.Enabled = IsValidModel();

            switch (servicesNearYouFilterModel.locationType)
            {
                case ServicesNearYouLocationType.DeliveryOffice:
                    locationTypesAdapter.SelectedValue = StringResource.delivery_office;
                    deliveryOfficeFacilitiesAdapter.EnableItems();
                    postOfficeFacilitiesAdapter.DisableItems();
                    openingTimesAdapter.EnableItems();
                    collectionTimesAdapter.DisableItems();
                    UpdateSelectedDeliveryOfficeFacilities();
                    UpdateSelectedOpeningTimes();
                    break;
                case ServicesNearYouLocationType.PostOffice:
                    locationTypesAdapter.SelectedValue = StringResource.parcelshop;
                    deliveryOfficeFacilitiesAdapter.DisableItems();
                    postOfficeFacilitiesAdapter.EnableItems();
                    openingTimesAdapter.EnableItems();
                    collectionTimesAdapter.DisableItems();
                    UpdateSelectedPostOfficeFacilities();
                    UpdateSelectedOpeningTimes();
                    break;
                case ServicesNearYouLocationType.Postbox:
                    locationTypesAdapter.SelectedValue = StringResource.postbox;
                    deliveryOfficeFacilitiesAdapter.DisableItems();
                    postOfficeFacilitiesAdapter.DisableItems();
                    openingTimesAdapter.DisableItems();
                    collectionTimesAdapter.EnableItems();
                    // The whole group is enabled first and Sunday is disabled after it, which
                    // leaves Sunday as the one exception. This matches SelectLocationTypesFilter
                    // clearing the Sunday flag for Postbox.
                    collectionTimesAdapter.DisableItems(new List<string>() { StringResource.collecting_on_sundays });
                    UpdateSelectedCollectionTimes();
                    break;
                case ServicesNearYouLocationType.ValrifenDepot:
                    locationTypesAdapter.SelectedValue = StringResource.valrifen;
                    deliveryOfficeFacilitiesAdapter.DisableItems();
                    postOfficeFacilitiesAdapter.DisableItems();
                    openingTimesAdapter.DisableItems();
                    collectionTimesAdapter.DisableItems();
                    UpdateSelectedDeliveryOfficeFacilities();
                    UpdateSelectedPostOfficeFacilities();
                    UpdateSelectedOpeningTimes();
                    UpdateSelectedCollectionTimes();
                    break;
                case ServicesNearYouLocationType.ParcelPostbox:
                    locationTypesAdapter.SelectedValue = StringResource.parcel_postbox_or_locker;
                    deliveryOfficeFacilitiesAdapter.DisableItems();
                    postOfficeFacilitiesAdapter.DisableItems();
                    openingTimesAdapter.DisableItems();
                    collectionTimesAdapter.EnableItems();
                    // Same Sunday exception as Postbox, matching the Sunday flag being cleared for
                    // ParcelPostbox.
                    collectionTimesAdapter.DisableItems(new List<string>() { StringResource.collecting_on_sundays });
                    UpdateSelectedCollectionTimes();
                    break;
                case ServicesNearYouLocationType.PriorityPostbox:
                    locationTypesAdapter.SelectedValue = StringResource.postbox_late_collection;
                    deliveryOfficeFacilitiesAdapter.DisableItems();
                    postOfficeFacilitiesAdapter.DisableItems();
                    openingTimesAdapter.DisableItems();
                    collectionTimesAdapter.EnableItems();
                    // No Sunday exception here, which is why the PriorityPostbox branch of
                    // SelectLocationTypesFilter keeps the Sunday collection flag.
                    UpdateSelectedCollectionTimes();
                    break;
                case ServicesNearYouLocationType.NotSet:
                default:
                    // With no type set, no location type row is shown as selected, and every
                    // facility and time group becomes available again.
                    locationTypesAdapter.SelectedValue = null;
                    deliveryOfficeFacilitiesAdapter.EnableItems();
                    postOfficeFacilitiesAdapter.EnableItems();
                    openingTimesAdapter.EnableItems();
                    collectionTimesAdapter.EnableItems();
                    UpdateSelectedDeliveryOfficeFacilities();
                    UpdateSelectedPostOfficeFacilities();
                    UpdateSelectedOpeningTimes();
                    UpdateSelectedCollectionTimes();
                    break;
            }
        }

        /// <summary>
        /// Builds the selection list in a fixed order: parking, disabled access, local collect. For
        /// example, flags false, true, true give [disabled_access, local_collect], and all false
        /// gives an empty list that unticks every item.
        /// </summary>
        private void UpdateSelectedDeliveryOfficeFacilities()
        {
            List<string> selectedValues = new List<string>();

            if (servicesNearYouFilterModel.isOnSiteCarParking)
            {
                selectedValues.Add(StringResource.onsite_parking);
            }

            if (servicesNearYouFilterModel.isDisabledAccess)
            {
                selectedValues.Add(StringResource.disabled_access);
            }

            if (servicesNearYouFilterModel.isLocalCollect)
            {
                selectedValues.Add(StringResource.local_collect);
            }

            deliveryOfficeFacilitiesAdapter.SelectedValues = selectedValues;
        }

        /// <summary>
        /// Builds the parcelshop selection in fixed order from the four flags; with no flag set, an
        /// empty list is assigned, which unticks every item.
        /// </summary>
        private void UpdateSelectedPostOfficeFacilities()
        {
            List<string> selectedValues = new List<string>();

            if (servicesNearYouFilterModel.isValrifenExpress)
            {
                selectedValues.Add(StringResource.valrifen_express);
            }

            if (servicesNearYouFilterModel.isClickAndDrop)
            {
                selectedValues.Add(StringResource.click_and_drop);
            }

            if (servicesNearYouFilterModel.isDropAndGo)
            {
                selectedValues.Add(StringResource.drop_and_go);
            }

            if (servicesNearYouFilterModel.isCollectibles)
            {
                selectedValues.Add(StringResource.collectibles);
            }

            postOfficeFacilitiesAdapter.SelectedValues = selectedValues;
        }

        /// <summary>
        /// The first true flag, in list order, becomes the selection. This only matters for a model
        /// with more than one flag set, such as one passed to GetFilters, because
        /// SelectOpeningTimesFilter never sets two. If none is set, the selection is null.
        /// </summary>
        private void UpdateSelectedOpeningTimes()
        {
            if (servicesNearYouFilterModel.isOpenNow)
            {
                openingTimesAdapter.SelectedValue = StringResource.open_now;
                return;
            }

            if (servicesNearYouFilterModel.isBefore9Am)
            {
                openingTimesAdapter.SelectedValue = StringResource.before_9_am;
                return;
            }

            if (servicesNearYouFilterModel.isAfter6pm)
            {
                openingTimesAdapter.SelectedValue = StringResource.after_6_pm;
                return;
            }

            if (servicesNearYouFilterModel.isSaturdays)
            {
                openingTimesAdapter.SelectedValue = StringResource.saturdays;
                return;
            }

            if (servicesNearYouFilterModel.isSundays)
            {
                openingTimesAdapter.SelectedValue = StringResource.sundays;
                return;
            }

            openingTimesAdapter.SelectedValue = null;
        }

        /// <summary>
        /// Uses the same first-match order as the opening times: today, within 60 minutes, after
        /// 5pm, Saturdays, Sundays. If no flag is set, the selection is null.
        /// </summary>
        private void UpdateSelectedCollectionTimes()
        {
            collectionTimesAdapter.SelectedValue = "";

            if (servicesNearYouFilterModel.isStillCollectingToday)
            {
                collectionTimesAdapter.SelectedValue = StringResource.collecting_today;
                return;
            }

            if (servicesNearYouFilterModel.isCollectingWithing60Minutes)
            {
                collectionTimesAdapter.SelectedValue = StringResource.collecting_within_60_minutes;
                return;
            }

            if (servicesNearYouFilterModel.isCollectingTodayAfter5pm)
            {
                collectionTimesAdapter.SelectedValue = StringResource.collecting_today_after_5pm;
                return;
            }

            if (servicesNearYouFilterModel.isCollectingOnSaturdays)
            {
                collectionTimesAdapter.SelectedValue = StringResource.collecting_on_saturdays;
                return;
            }

            if (servicesNearYouFilterModel.isCollectingOnSundays)
            {
                collectionTimesAdapter.SelectedValue = StringResource.collecting_on_sundays;
                return;
            }

            collectionTimesAdapter.SelectedValue = null;
        }

        /// <summary>
        /// Replaces the working model without refreshing any list or re-taking the snapshot.
        /// Calling it after the view exists changes what Apply sends but not what is shown, so it
        /// belongs before the sheet is shown.
        /// </summary>
        public void GetFilters(ServicesNearYouFilterModel model)
        {
            servicesNearYouFilterModel = model;
        }

        /// <summary>
        /// Apply is enabled when the model differs from the snapshot by its Equals, or when
        /// HasFilter is true. For example, Clear on a sheet that opened with filters makes the
        /// model differ, so the cleared state can still be applied. An unchanged model enables
        /// Apply only through HasFilter.
        /// </summary>
        bool IsValidModel()
        {
            return !servicesNearYouFilterModel.Equals(oldServicesNearYouFilterModel) || servicesNearYouFilterModel.HasFilter();
        }
    }
}
