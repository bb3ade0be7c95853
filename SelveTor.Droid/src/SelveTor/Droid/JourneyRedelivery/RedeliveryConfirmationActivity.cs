/*
 * Shows the confirmation screen for a booked redelivery. The reference number comes from the
 * launching intent or, after recreation, from the saved instance state, and is shown between
 * styled explanatory texts. Two buttons each log a tracking event and then slide to another
 * redelivery screen without closing this one. Back navigation is redirected to the home main menu
 * instead of returning to the booking flow.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.JourneyRedelivery
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class RedeliveryConfirmationActivity : BaseActivity
    {
        /// <summary>
        /// Used as both the intent extra name and the bundle key, so callers must put the reference
        /// number under this exact key.
        /// </summary>
        public static string KeyReferenceNumber = "key_reference_number";
        /// <summary>
        /// Stays null when neither the intent nor the saved state supplies a value, and that null
        /// is then passed on to be displayed.
        /// </summary>
        private string referenceNumber;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_Confirmation;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.redelivery_confirmation_layout);

            new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.all_done);
            new Footer(this, Library.SelveTor.Portable.Enums.FooterViewType.ActionButtonHome);

            FindViewById<LinearLayout>(Resource.Id.redelivery_confirmation_main_layout).SetBackgroundColor(ColorHelper.White);

            // The intent is checked first, so a freshly delivered reference number wins over saved
            // state. Because the extra is cleared after reading, a recreated activity falls
            // through to the saved-state branch.
            if (IntentHelper.ContainsKey(Intent, KeyReferenceNumber))
            {
                referenceNumber = Intent.GetStringExtra(KeyReferenceNumber);
                // The extra is removed once read; a later recreation of this activity restores the
                // reference from the saved instance state instead.
                IntentHelper.ClearKey(Intent, KeyReferenceNumber);
            }
            else if (savedInstanceState != null)
            {
                referenceNumber = savedInstanceState.GetString(KeyReferenceNumber);
            }

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.redelivery_confirmation_customer_reference_number_textview), StringResource.your_customer_reference_number_is, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGrey);
            // The reference number is styled large and bold, unlike the medium regular text around
            // it.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.redelivery_confirmation_reference_number_textview), referenceNumber, Library.SelveTor.Portable.Enums.FontSizeType.Large, Library.SelveTor.Portable.Enums.FontFaceType.Bold, ColorHelper.DarkGrey);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.redelivery_confirmation_proof_of_id_textview), StringResource.if_your_item_is_being_redelivered_, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGrey);
            // The text becomes a tappable link that calls TextviewFindOutMoreClick, which only
            // opens an OK dialog and keeps the user on this screen.
            FindViewById<TextviewPrimary>(Resource.Id.redelivery_confirmation_find_out_more_textview).SetTextLink(StringResource.find_out_more_about_acceptable_forms_of_id, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55, TextviewFindOutMoreClick);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.redelivery_confirmation_handling_fee_textview), StringResource.the_seventy_p_handling_fee_is_, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGrey);

            var buttonArrangeAnotherRedelivery = FindViewById<ButtonPrimary>(Resource.Id.redelivery_confirmation_another_redelivery_button);
            buttonArrangeAnotherRedelivery.Text = StringResource.arrange_another_redelivery;
            buttonArrangeAnotherRedelivery.Click += ButtonArrangeAnotherRedeliveryClick;

            var buttonRedeliveryHistory = FindViewById<ButtonTertiary>(Resource.Id.redelivery_confirmation_history_button);
            buttonRedeliveryHistory.Text = StringResource.redelivery_history;
            buttonRedeliveryHistory.Click += ButtonRedeliveryHistoryClick;
        }

        /// <summary>
        /// Persisting the value is what lets the saved-state branch in OnCreate restore it, since
        /// the intent extra has already been removed.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(KeyReferenceNumber, referenceNumber);
        }

        /// <summary>
        /// Base is not called, so this activity is not simply popped. ClearTop finishes any
        /// activities stacked above an existing home menu instance, and SingleTop delivers the
        /// intent to that instance instead of creating a second one.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(this, typeof(HomeMainMenuActivity));
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            StartActivity(intent);
        }

        private void TextviewFindOutMoreClick()
        {
            AlertHelper.ShowOkDialog(this, StringResource.what_is_acceptable_as_proof_of_id, StringResource.to_collect_your_item_from_a_post_office_);
        }

        private void ButtonArrangeAnotherRedeliveryClick(object sender, System.EventArgs e)
        {
            // The event is recorded before navigation starts, so a tap is logged even if the
            // transition does not complete.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_Confirmation.ArrangeAnotherRedeliveryEvent);
            TransitionHelper.StartActivity<RedeliveryActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
        }

        private void ButtonRedeliveryHistoryClick(object sender, System.EventArgs e)
        {
            // Uses the same tracking-then-navigate pattern as the other button, with its own
            // event.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.Redelivery_Confirmation.RedeliveryHistoryEvent);
            TransitionHelper.StartActivity<RedeliveryHistoryActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
        }
    }
}
