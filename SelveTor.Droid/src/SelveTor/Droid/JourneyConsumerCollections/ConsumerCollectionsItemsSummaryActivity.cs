/*
 * Shows the items of the collection being booked as a swipeable list under a summary card with the
 * total price and size. The user can add, edit, delete or clear items before continuing. Items
 * live in ProgressModelInstance.ConsumerCollectionsRequestModel.Items, and every deletion goes
 * through UpdateControlsAfterCollectionSizeChanged, which refreshes the card, the adapter, the
 * info text and the three buttons from that list. Adding and editing both open the weight screen,
 * and editing also passes the item's index as an extra. Pressing back asks for confirmation,
 * through either an abandon survey or an alert, and both return to ConsumerCollectionsActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Shared = Library.SelveTor.Shared;

using Library.SelveTor.Portable.SharedResources;
namespace SelveTor.Droid.JourneyConsumerCollections
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsItemsSummaryActivity : ConsumerCollectionsBaseActivity
    {
        ConsumerCollectionsItemsSummaryAdapter itemsAdapter;
        LinearLayout fakeTopDivider;
        ButtonPrimary buttonContinue;
        ButtonSecondary buttonAddItem, buttonDeleteAll;
        ConsumerCollectionsSummaryCard summaryCard;
        TextView tvInfo;
        CustomToolbar tb;

        protected override int ContentViewId => SelveTor.Droid.Resource.Layout.activity_consumer_collections_items_summary;

        public override TorvarelViewType ViewToTrackOnRender =>
            TorvarelViewType.ConsumerCollectionsBookCollectionBasket;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // ShowTooltip is given to the toolbar as a callback.
            tb = new CustomToolbar(this, StringResource.book_a_collection, null, ShowTooltip, false, null, false, false, false, false);
            FindViewById<LinearLayout>(Resource.Id.rootView).SetBackgroundColor(Shared.Helper.ColorHelper.WhiteHexFFFFFF);
            fakeTopDivider = FindViewById<LinearLayout>(Resource.Id.fake_toolbar_top_divider);

            // The card is built once from the current items; after a deletion its two lines are
            // rewritten in UpdateControlsAfterCollectionSizeChanged rather than rebuilt.
            summaryCard = new ConsumerCollectionsSummaryCard(this, Shared.Helper.ColorHelper.GreenHex47831E,
                StringResource.your_collection,
                ConsumerCollectionsHelper.GetDisplayPrice(ProgressModelInstance.GetCollectionTotalPrice()),
                ProgressModelInstance.GetCollectionSize());
            tvInfo = FindViewById<TextView>(Resource.Id.text_view_swipe_info);
            FontHelper.SetStyle(this, tvInfo, StringResource.swipe_to_edit_or_delete, Library.SelveTor.Portable.Enums.FontSizeType.Level_18, FontFaceType.Regular, Shared.Helper.ColorHelper.DarkGreyHex6C6C6C);
            tvInfo.ImportantForAccessibility = ImportantForAccessibility.No;

            var recyclerViewCardItems = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerViewCardItems);
            // The adapter receives the model's Items list; after changes UpdateModelList is called
            // with the same list to refresh it.
            itemsAdapter = new ConsumerCollectionsItemsSummaryAdapter(this,
                ProgressModelInstance.ConsumerCollectionsRequestModel.Items);
            var linearLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this);
            recyclerViewCardItems.SetLayoutManager(linearLayoutManager);
            var divider = new AndroidX.RecyclerView.Widget.DividerItemDecoration(this, AndroidX.RecyclerView.Widget.DividerItemDecoration.Vertical);
            divider.Drawable = AndroidX.Core.Content.ContextCompat.GetDrawable(this, Resource.Drawable.line_divider);
            recyclerViewCardItems.AddItemDecoration(divider);
            recyclerViewCardItems.SetAdapter(itemsAdapter);

            // Swiping a row reveals Delete and Edit, and each callback receives the adapter
            // position of the swiped row.
            var swipeController = new RecycleView.Helper.SwipeController(this, recyclerViewCardItems, false);
            swipeController.InstantiateUnderlayButton(new List<RecycleView.Helper.SwipeActionButton>
            {
                new RecycleView.Helper.SwipeActionButton(StringResource.delete, 0,
                Shared.Helper.ColorHelper.RedHexD40918, OnItemDelete),
                new RecycleView.Helper.SwipeActionButton(StringResource.edit, 0,
                Shared.Helper.ColorHelper.GreenHex47831E, OnItemEdit),

            });

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.button_continue);
            buttonContinue.Text = StringResource.continue_;
            buttonContinue.Click += NextClick;

            buttonAddItem = FindViewById<ButtonSecondary>(Resource.Id.button_add_item);
            buttonAddItem.Text = StringResource.add_item;
            buttonAddItem.Click += AddItem;

            buttonDeleteAll = FindViewById<ButtonSecondary>(Resource.Id.button_delete_all);
            buttonDeleteAll.Text = StringResource.delete_all;
            buttonDeleteAll.Click += DeleteAll;
        }

        private void DisplayWarningPopUp()
        {
            // Both branches end by returning to ConsumerCollectionsActivity with a
            // clear-single-top start. The survey path does so when its dialog is released, and the
            // alert path only when the user picks leave; cancel keeps the user here.
            if (IsSurveyEnabled())
            {
                var journeyAbandonSurveyDialog = new HelperGeneral.JourneyAbandonSurveyDialog();
                journeyAbandonSurveyDialog.ReleaseHandler += (sender, e) =>
                {
                    TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsActivity>(this, thisViewType);
                };
                journeyAbandonSurveyDialog.ShowSurvey();
            }
            else
            {
                AlertDialog.Builder alertDialogBuilder = AlertHelper.GetDialog(this, null, StringResource.are_you_sure_you_want_to_leave_by_leaving_, Resource.Style.ThemeOverlay_MaterialComponents_MaterialAlertDialog);
                AlertHelper.SetPositiveButton(alertDialogBuilder, StringResource.leave_this_page, () =>
                {
                    TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsActivity>(this, FooterViewType.None);
                });
                AlertHelper.SetNegativeButton(alertDialogBuilder, StringResource.cancel, null);
                AlertHelper.Show(this, alertDialogBuilder);
            }

        }

        protected override void OnResume()
        {
            // Continue is refreshed here too, so its state follows the current item count.
            SetAddButtonState();
            SetDeleteAllButtonState();
            SetContinueButtonState();
            // The reservation banner and timer are started only while the progress model reports
            // an active reservation; base.OnResume runs after the buttons are set.
            if (ProgressModelInstance.IsReservationTimerActive())
            {
                ShowReservationTimeFragment(Resource.Id.reservation_fragment);
                StartReservationTimer();
            }
            base.OnResume();
        }

        /// <summary>
        /// Deletion has two steps: the dialog only holds the action built by DeleteItem, and the
        /// item at position is removed only when OK is pressed. Cancel passes no action.
        /// </summary>
        internal void OnItemDelete(int position)
        {
            AlertDialog.Builder alertDialogBuilder = AlertHelper.GetDialog(this, null, StringResource.are_you_sure_you_want_, Resource.Style.ThemeOverlay_MaterialComponents_MaterialAlertDialog);
            AlertHelper.SetPositiveButton(alertDialogBuilder, StringResource.ok, DeleteItem(position));
            AlertHelper.SetNegativeButton(alertDialogBuilder, StringResource.cancel, null);
            AlertHelper.Show(this, alertDialogBuilder);
        }

        /// <summary>
        /// Returns a closure over position rather than deleting now, so nothing changes until the
        /// dialog's positive button runs it. After RemoveAt, every control that depends on the item
        /// count is refreshed.
        /// </summary>
        private Action DeleteItem(int position)
        {
            return new Action(() =>
            {
                ProgressModelInstance.ConsumerCollectionsRequestModel.Items.RemoveAt(position);
                UpdateControlsAfterCollectionSizeChanged();
            });
        }

        /// <summary>
        /// Central refresh after any change in item count. It recomputes the card's price and size
        /// from the model, hands the list to the adapter, and re-evaluates the text, the divider
        /// and all three buttons. With all items removed, the hint switches to the empty message,
        /// the divider is hidden, Delete all and Continue become disabled, and Add item is enabled.
        /// </summary>
        private void UpdateControlsAfterCollectionSizeChanged()
        {
            // update summary card
            summaryCard.Line1 = ConsumerCollectionsHelper.GetDisplayPrice(ProgressModelInstance.GetCollectionTotalPrice());
            summaryCard.Line2 = ProgressModelInstance.GetCollectionSize();

            // update items list
            itemsAdapter.UpdateModelList(ProgressModelInstance.ConsumerCollectionsRequestModel.Items);

            // update empty,info text,divider display state
            SetCollectionSupportingControls();

            // update add button state
            SetAddButtonState();

            // update delete button state
            SetDeleteAllButtonState();

            // update continue button state
            SetContinueButtonState();
        }

        private void SetCollectionSupportingControls()
        {
            bool collectionHasItems = ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Any();
            tvInfo.Text = collectionHasItems ?
                StringResource.swipe_to_edit_or_delete : StringResource.there_are_currently_no_items_in_your_collection;
            fakeTopDivider.Visibility = collectionHasItems ? ViewStates.Visible : ViewStates.Gone;
        }

        private void ShowTooltip()
        {
            Dialogs.TooltipDialog.Show(this, StringResource.book_a_collection
                , StringResource.you_can_arrange_for_up_to_five_items_, null);
            // After the tooltip is shown, the toolbar's right view is stored in AccView; the
            // null-conditional leaves AccView null if the toolbar was not created.
            AccView = tb?.GetRightView();
        }

        internal void OnItemEdit(int position)
        {
            // The item is looked up by position, then its index is taken again with IndexOf, which
            // returns the first entry equal to it. For distinct items this is the same value as
            // position.
            var selectedItem = ProgressModelInstance.ConsumerCollectionsRequestModel.Items.ElementAt(position);
            var actualPosition = ProgressModelInstance.ConsumerCollectionsRequestModel.Items.IndexOf(selectedItem);

            var intent = new Android.Content.Intent(this, typeof(ConsumerCollectionsWeightActivity));
            // Unlike AddItem, this start passes the item's index under EditCollectionItemId.
            intent.PutExtra(EditCollectionItemId, actualPosition);
            TransitionHelper.StartActivity(this, intent);
        }

        private void SetAddButtonState()
        {
            // Adding is allowed below five items: with 4 items the button is enabled, with 5 it is
            // disabled.
            buttonAddItem.Enabled = ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Count < 5;
        }

        private void SetDeleteAllButtonState()
        {
            buttonDeleteAll.Enabled = CollectionHasItems();
        }
        /// <summary>
        /// Continue needs at least one item, the same rule as Delete all.
        /// </summary>
        private void SetContinueButtonState()
        {
            buttonContinue.Enabled = CollectionHasItems();
        }

        private bool CollectionHasItems()
        {
            return ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Any();
        }

        /// <summary>
        /// Back does not simply close the screen; it shows the leave confirmation or the survey.
        /// </summary>
        public override void OnBackClicked()
        {
            DisplayWarningPopUp();
        }

        private void AddItem(object sender, EventArgs e)
        {
            Shared.Torvarel.TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsBookCollectionBasket.AddItemEvent);
            TransitionHelper.StartActivity<ConsumerCollectionsWeightActivity>(this, thisViewType);
        }

        private void DeleteAll(object sender, EventArgs e)
        {
            // The event is tracked before the confirmation, so it is recorded even when the user
            // cancels; Items is cleared only on OK.
            Shared.Torvarel.TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsBookCollectionBasket.DeleteAllEvent);
            AlertDialog.Builder alertDialogBuilder = AlertHelper.GetDialog(this, null, StringResource.are_you_sure_you_want_to_delete_all_items_, Resource.Style.ThemeOverlay_MaterialComponents_MaterialAlertDialog);
            AlertHelper.SetPositiveButton(alertDialogBuilder, StringResource.ok, new Action(() =>
            {
                ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Clear();
                UpdateControlsAfterCollectionSizeChanged();
            }));
            AlertHelper.SetNegativeButton(alertDialogBuilder, StringResource.cancel, null);
            AlertHelper.Show(this, alertDialogBuilder);
        }

        private void NextClick(object sender, EventArgs e)
        {
            // Continue leads to the address screen, and its button is enabled only while the
            // collection has items.
            TransitionHelper.StartActivity<ConsumerCollectionsAddressActivity>(this, thisViewType);
        }
    }
}
