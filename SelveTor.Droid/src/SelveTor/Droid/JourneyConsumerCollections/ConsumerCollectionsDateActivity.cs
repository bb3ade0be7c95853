/*
 * Lets the user pick one collection slot from a list of dated slots, then stores the choice in the
 * shared progress model before moving on. OnCreate sets up an empty adapter whose selection
 * callback sets selectedDate. OnResume then fills the adapter from ProgressModelInstance.TimeSlots
 * and preselects a slot that matches what was chosen before. Continue is enabled only when
 * selectedDate is set and the adapter reports a selection. NavigateForward writes the slot's date
 * plus its start time into the request model, then opens either the safe place screen or the
 * animal hazard screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Helper;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.RecycleView.Adapter;
using System.Collections.Generic;
using System.Linq;
using TimeSpan = System.TimeSpan;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Enums;
using DatewiseSlot = Library.SelveTor.Portable.Models.WebService.DatewiseSlot;
using Shared = Library.SelveTor.Shared;

using Library.SelveTor.Portable.SharedResources;
namespace SelveTor.Droid.JourneyConsumerCollections
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsDateActivity : ConsumerCollectionsBaseActivity
    {
        ButtonPrimary buttonContinue;
        ConsumerCollectionsTimeSlotViewAdapter timeSlotsAdapter;
        private DatewiseSlot selectedDate;
        protected override int ContentViewId => SelveTor.Droid.Resource.Layout.activity_collections_booking;

        /// <summary>
        /// Picks the tracking view type by journey: the send-an-item variant when the progress
        /// model says the user came from that journey, otherwise the book-a-collection one.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender =>
            ConsumerCollectionProgressModel.Instance.IsComingFromSendAnItemJourney
                ? TorvarelViewType.SendAnItemCollectionChooseDate
                : TorvarelViewType.ConsumerCollectionsBookCollectionChooseDate;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var toolbar = new CustomToolbar(this, StringResource.book_a_collection, null);
            FindViewById<LinearLayout>(Resource.Id.rootView).SetBackgroundColor(Shared.Helper.ColorHelper.WhiteHexFFFFFF);

            var recyclerViewTimeSlots = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerViewTimeSlots);

            // The list starts empty and is filled in OnResume by SetTimeSlots; each tap in the
            // adapter calls GetSelectedTimeSlot with the chosen slot.
            timeSlotsAdapter = new ConsumerCollectionsTimeSlotViewAdapter(new List<DatewiseSlot>(), GetSelectedTimeSlot);

            recyclerViewTimeSlots.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            recyclerViewTimeSlots.SetAdapter(timeSlotsAdapter);

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            // selectedDate is still null here, so Continue starts disabled.
            buttonContinue.Enabled = AreFieldsValid();
            buttonContinue.Click += (s, e) => NavigateForward();

        }

        protected override void OnResume()
        {
            base.OnResume();
            ShowReservationTimeFragment(Resource.Id.reservation_fragment);

            StartReservationTimer();

            // Slots are reloaded on every resume, so returning from a later screen restores and
            // highlights the slot chosen earlier.
            SetTimeSlots();

            ValidatePage();
        }

        private void ValidatePage()
        {
            buttonContinue.Enabled = AreFieldsValid();
        }

        private bool AreFieldsValid()
        {
            return selectedDate != null && timeSlotsAdapter.HasItemSelected();
        }

        private void GetSelectedTimeSlot(DatewiseSlot timeSlot)
        {
            selectedDate = timeSlot;
            ValidatePage();
        }

        private void NavigateForward()
        {
            // The time is built in two steps: the slot date first, then the window start time
            // added as an offset. For a StartTime of "09:30", TryParse gives 9 h 30 min, so the
            // stored value becomes 09:30 on the slot date. With no window, or a start time that
            // does not parse, only the slot date is stored.
            ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime = selectedDate.SlotDate;
            var estimatedWindow = selectedDate.EstimatedWindow;
            if (estimatedWindow != null && !string.IsNullOrEmpty(estimatedWindow.StartTime))
            {
                if (TimeSpan.TryParse(estimatedWindow.StartTime, out TimeSpan timeSpan))
                {
                    ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime = ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime.Add(timeSpan);
                }
            }

            // Kept so SetTimeSlots can find this slot again when the screen is resumed.
            ProgressModelInstance.SelectedDateSlot = selectedDate;

            // Otherwise the safe place screen is skipped and the flow continues to the animal
            // hazard screen.
            if (ProgressModelInstance.HasSafeplace())
            {
                TransitionHelper.StartActivity<ConsumerCollectionsSafePlaceActivity>(this, thisViewType);
                return;
            }

            // clear any old safeplace data if any exists
            ProgressModelInstance.ConsumerCollectionsRequestModel.SafePlaceDetails = null;
            TransitionHelper.StartActivity<ConsumerCollectionsAnimalHazardActivity>(this, thisViewType);
        }

        /// <summary>
        /// Matches by value rather than by reference, since the slot list may hold new objects
        /// after a reload. A slot matches when it has the same SlotDate and the same window
        /// StartTime, and two missing windows count as equal. Returns null when nothing matches.
        /// </summary>
        private DatewiseSlot FindMatchingDatewiseSlot(DatewiseSlot cachedSlot)
        {
            return ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots.Where(x =>
                    x.SlotDate == cachedSlot.SlotDate &&
                    (x.EstimatedWindow?.StartTime) == (cachedSlot.EstimatedWindow?.StartTime))
                .FirstOrDefault();
        }

        private void SetTimeSlots()
        {
            if (ProgressModelInstance.TimeSlots != null
                && ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots.Count() > 0)
            {
                DatewiseSlot selectedSlot;

                // With no saved slot, the slot is derived from the request's CollectionDateTime.
                // The first choice is a slot on that date whose start time equals its HH:mm text,
                // so a time of 14:00 matches StartTime "14:00". Failing that, the first slot on
                // that date is used.
                if (ProgressModelInstance.SelectedDateSlot == null)
                {
                    selectedSlot = ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots.Where(x => x.SlotDate == ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime.Date && (x.EstimatedWindow?.StartTime) == ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime.ToString("HH:mm")).FirstOrDefault();
                    if (selectedSlot == null)
                    {
                        selectedSlot = ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots.Where(x => x.SlotDate == ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime.Date).FirstOrDefault();
                    }
                }
                else
                {
                    selectedSlot = FindMatchingDatewiseSlot(ProgressModelInstance.SelectedDateSlot);
                }


                selectedDate = selectedSlot;

                // selectedSlot can be null here; IndexOf then gives -1, which is passed to the
                // adapter unchanged.
                int indexToScroll = ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots.IndexOf(selectedSlot);

                timeSlotsAdapter.UpdateList(ProgressModelInstance.TimeSlots.TaskSlots.DatewiseSlots, indexToScroll);
            }
        }

    }
}
