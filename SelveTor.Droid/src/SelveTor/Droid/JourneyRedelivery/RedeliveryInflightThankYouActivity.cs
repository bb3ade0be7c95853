/*
 * Shows the confirmation screen after an in-flight redelivery option is submitted. OnCreate first
 * restores its fields from the saved bundle, then overwrites any of them that are also present as
 * intent extras. It fills the shared views: the email, the tracking number and the date, with
 * collection or delivery wording chosen from the option type's suffix. SetFragments then records a
 * TorvarelHelper view and may add one detail fragment, depending on the option.
 * OnSaveInstanceState writes the same keys back, with the date and office stored as JSON text.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.JourneyRedelivery.Inflight;

namespace SelveTor.Droid.JourneyRedelivery
{
    [Activity(WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustNothing)]
    public class RedeliveryInflightThankYouActivity : BaseActivity
    {
        /// <summary>
        /// Each key is used both as an intent extra name by callers and as a saved-state name here,
        /// so an extra and its saved value always land in the same field.
        /// </summary>
        public static string KeyOptionType = "key_option_type";
        public static string KeyEmail = "key_email";
        public static string KeyReferenceNumber = "key_reference_number";
        public static string KeyAddress = "key_address";
        public static string KeySafePlaceLocation = "key_safeplace_location";
        public static string KeySafePlaceInstructions = "key_safeplace_instructions";
        public static string KeyChosenDate = "key_chosen_date";
        public static string KeyOffice = "key_office";

        string optionType;
        string email;
        string referenceNumber;
        string address;
        /// <summary>
        /// These start as empty strings rather than null, matching the string.Empty fallback used
        /// when restoring; both are passed straight into the safe-place fragment's arguments.
        /// </summary>
        string safePlaceLocation = string.Empty;
        string safePlaceInstructions = string.Empty;
        /// <summary>
        /// Stays default(DateTime) if neither the bundle nor the intent supplies it, yet it is
        /// still serialized on save and formatted for the date line.
        /// </summary>
        DateTime chosenDate;
        /// <summary>
        /// Only set when an office is passed in, and only saved when non-null.
        /// </summary>
        OfficeLocation office;

        /// <summary>
        /// Tags let ShowFragment find a fragment that was already added, so it does not add a
        /// second copy.
        /// </summary>
        readonly string fragmentGeneralTag = "fragment_general_tag";
        readonly string fragmentOfficeTag = "fragment_office_tag";
        readonly string fragmentSafePlaceTag = "fragment_safeplace_tag";

        /// <summary>
        /// Returns null; this screen's view is instead recorded in SetFragments, where the option
        /// type decides which TorvarelViewType to report.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_redelivery_inflight_thankyou);

            // Saved state is read first so that any intent extra still present can override it
            // below.
            if (savedInstanceState != null)
            {
                optionType = savedInstanceState.GetString(KeyOptionType);
                email = savedInstanceState.GetString(KeyEmail);
                referenceNumber = savedInstanceState.GetString(KeyReferenceNumber);
                address = savedInstanceState.GetString(KeyAddress);
                safePlaceLocation = savedInstanceState.GetString(KeySafePlaceLocation, string.Empty);
                safePlaceInstructions = savedInstanceState.GetString(KeySafePlaceInstructions, string.Empty);
                // Guarded because GetString returns null for a missing key. The office is only
                // saved when it is set, so its key may be absent.
                if (savedInstanceState.ContainsKey(KeyChosenDate))
                    chosenDate = JsonHelper.Deserialize<DateTime>(savedInstanceState.GetString(KeyChosenDate));
                if (savedInstanceState.ContainsKey(KeyOffice))
                    office = JsonHelper.Deserialize<OfficeLocation>(savedInstanceState.GetString(KeyOffice));
            }

            // Each extra is read and then passed to IntentHelper.ClearKey. On a later recreation,
            // any cleared key is skipped and the bundle values restored above remain.
            if (IntentHelper.ContainsKey(Intent, KeyOptionType))
            {
                optionType = Intent.GetStringExtra(KeyOptionType);
                IntentHelper.ClearKey(Intent, KeyOptionType);
            }

            // The toolbar and footer are built against this activity; the instances themselves are
            // not stored.
            new CustomToolbar(this, StringResource.thank_you);
            new Footer(this);

            if (IntentHelper.ContainsKey(Intent, KeyEmail))
            {
                email = Intent.GetStringExtra(KeyEmail);
                IntentHelper.ClearKey(Intent, KeyEmail);
            }
            if (IntentHelper.ContainsKey(Intent, KeyReferenceNumber))
            {
                referenceNumber = Intent.GetStringExtra(KeyReferenceNumber);
                IntentHelper.ClearKey(Intent, KeyReferenceNumber);
            }
            if (IntentHelper.ContainsKey(Intent, KeyAddress))
            {
                address = Intent.GetStringExtra(KeyAddress);
                IntentHelper.ClearKey(Intent, KeyAddress);
            }
            if (IntentHelper.ContainsKey(Intent, KeySafePlaceLocation))
            {
                safePlaceLocation = Intent.GetStringExtra(KeySafePlaceLocation);
                IntentHelper.ClearKey(Intent, KeySafePlaceLocation);
            }
            if (IntentHelper.ContainsKey(Intent, KeySafePlaceInstructions))
            {
                safePlaceInstructions = Intent.GetStringExtra(KeySafePlaceInstructions);
                IntentHelper.ClearKey(Intent, KeySafePlaceInstructions);
            }
            if (IntentHelper.ContainsKey(Intent, KeyEmail))
            {
                email = Intent.GetStringExtra(KeyEmail);
                IntentHelper.ClearKey(Intent, KeyEmail);
            }
            if (IntentHelper.ContainsKey(Intent, KeyChosenDate))
            {
                // The date travels as JSON text, matching how OnSaveInstanceState stores it.
                chosenDate = JsonHelper.Deserialize<DateTime>(Intent.GetStringExtra(KeyChosenDate));
                IntentHelper.ClearKey(Intent, KeyChosenDate);
            }
            if (IntentHelper.ContainsKey(Intent, KeyOffice))
            {
                office = JsonHelper.Deserialize<OfficeLocation>(Intent.GetStringExtra(KeyOffice));
                IntentHelper.ClearKey(Intent, KeyOffice);
            }

            FindViewById<ScrollviewPrimary>(Resource.Id.scrollview_page).SetBackgroundColor(ColorHelper.White);

            ImageView imageViewTick = FindViewById<ImageView>(Resource.Id.imageview_tick);
            imageViewTick.SetBackgroundResource(Resource.Drawable.drawable_circle_color_lightblue);
            imageViewTick.SetImageResource(Resource.Mipmap.icon_check);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_a_confirmation_sent_to_value), StringResource.a_confirmation_was_sent_to, FontSizeType.XLarge, FontFaceType.BoldCondensed, ColorHelper.DarkGrey, null, false);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_email_value), email, FontSizeType.Large, FontFaceType.BoldCondensedIt, ColorHelper.DarkGrey, null, false);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_tracking_number_label), StringResource.tracking_number, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.White, null, false);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_tracking_number_value), referenceNumber, FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);

            // The suffix test, which is case-sensitive here, picks the wording. An option ending
            // in CollectFromPostOffice or CollectFromDeliveryOffice shows "available from" plus a
            // link handled by BringRightIdClick. Any other option shows the expected-delivery
            // caveat.
            if (optionType.EndsWith(RedeliveryOptionSuffixType.CollectFromPostOffice.ToString()) ||
                optionType.EndsWith(RedeliveryOptionSuffixType.CollectFromDeliveryOffice.ToString()))
            {
                FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_message_title), StringResource.available_from, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.White, null, false);
                FindViewById<TextviewPrimary>(Resource.Id.textview_message_body).SetTextLink(StringResource.make_sure_you_bring_, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55, BringRightIdClick);
            }
            else
            {
                FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_message_title), StringResource.expected_delivery, FontSizeType.XXLarge, FontFaceType.Bold, ColorHelper.White, null, false);
                FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_message_body), StringResource.this_is_an_aim_not_a_guarantee, FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.RedHexD40918, null, false);
            }
            // The chosen date appears in both branches; RedeliveryHelper turns it into the day and
            // date text.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_day_date), RedeliveryHelper.GetDayOfTheWeekDateInflightRedelivery(chosenDate), FontSizeType.XLarge, FontFaceType.BoldCondensedIt, ColorHelper.White, null, false);

            Button button = FindViewById<Button>(Resource.Id.button_track_another_item);
            button.Text = StringResource.track_another_item;
            button.Click += ButtonTrackClick;

            // Runs last, after the shared views are filled, so it only deals with the
            // option-specific detail area.
            SetFragments();
        }


        /// <summary>
        /// Writes every field under the same keys OnCreate reads. chosenDate is always written, but
        /// office only when set, which is why OnCreate checks ContainsKey before deserializing it.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString(KeyOptionType, optionType);
            outState.PutString(KeyEmail, email);
            outState.PutString(KeyReferenceNumber, referenceNumber);
            outState.PutString(KeyAddress, address);
            outState.PutString(KeySafePlaceLocation, safePlaceLocation);
            outState.PutString(KeySafePlaceInstructions, safePlaceInstructions);
            outState.PutString(KeyChosenDate, JsonHelper.Serialize(chosenDate));
            if (office != null)
                outState.PutString(KeyOffice, JsonHelper.Serialize(office));
        }


        /// <summary>
        /// After the base handling, starts HomeMainMenuActivity with SingleTop and ClearTop. An
        /// existing home instance in the task is therefore reused and the activities above it are
        /// cleared, rather than returning through the redelivery steps.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();

            Intent intent = new Intent(this, typeof(HomeMainMenuActivity));
            intent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);
            StartActivity(intent);
        }


        /// <summary>
        /// Matches the option type's suffix, case-insensitively and in this order, to report a
        /// TorvarelViewType and choose a detail fragment. For example, an option ending in
        /// ChooseASafePlace reports the safe-place view and shows the safe-place fragment. Options
        /// ending in DeliverToAnAddress or DeliverToMyAddress report a view but never call
        /// ShowFragment, so the container keeps the visibility set by the layout. Every other
        /// option falls through to the office branch.
        /// </summary>
        void SetFragments()
        {
            InflightOption inflightOption = new InflightOption()
            {
                OptionType = optionType
            };

            if (optionType.EndsWith(RedeliveryOptionSuffixType.TryMyNeighbours.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_TryMyNeighbour_ThankYou);
                ShowGeneralFragment(optionType);
            }
            else if (optionType.EndsWith(RedeliveryOptionSuffixType.ChooseASafePlace.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_ChooseASafeplace_ThankYou);
                ShowSafePlaceFragment(optionType);
            }
            else if (optionType.EndsWith(RedeliveryOptionSuffixType.DeliverToAnotherAddress.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_DeliverToAnotherAddress_ThankYou);
                ShowGeneralFragment(optionType);
            }
            else if (optionType.EndsWith(RedeliveryOptionSuffixType.DeliverToAnAddress.ToString(), StringComparison.OrdinalIgnoreCase) ||
                     optionType.EndsWith(RedeliveryOptionSuffixType.DeliverToMyAddress.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // The view reported depends on the shared RedeliveryInflightProgressModel
                // instance; if neither group flag is set, nothing is reported.
                if (RedeliveryInflightProgressModel.Instance.IsRedeliveryOrAdvancedDeliveryGroup)
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_BookARedelivery_ThankYou);
                }
                else if (RedeliveryInflightProgressModel.Instance.IsInflightGroup)
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_DeliverToMyAddress_ThankYou);
                }
            }
            else
            {
                // The office type is compared with the constants on
                // RedeliveryInflightOfficeActivity only to pick the view to report. The office
                // fragment is shown afterwards whichever one matches, or if neither does.
                if (office.Type.Equals(RedeliveryInflightOfficeActivity.PostOfficeType, StringComparison.OrdinalIgnoreCase))
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_CollectFromPostOffice_ThankYou);
                }
                else if (office.Type.Equals(RedeliveryInflightOfficeActivity.DeliveryOfficeType, StringComparison.OrdinalIgnoreCase))
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.RedeliveryInflight_CollectYourParcel_ThankYou);
                }

                ShowOfficeFragment(optionType);
            }
        }

        /// <summary>
        /// Passes a title that RedeliveryHelper derives from the option type, together with the
        /// address field. Both the neighbour option and the another-address option use it.
        /// </summary>
        void ShowGeneralFragment(string optionType)
        {
            Bundle arguments = new Bundle();
            arguments.PutString(RedeliveryInflightThankYouGeneralFragment.KeyTitle, RedeliveryHelper.GetThankYouAddressTitle(optionType));
            arguments.PutString(RedeliveryInflightThankYouGeneralFragment.KeyAddress, address);

            ShowFragment<RedeliveryInflightThankYouGeneralFragment>(optionType, fragmentGeneralTag, arguments);
        }

        /// <summary>
        /// The office is handed over as JSON text, which the office fragment deserializes again in
        /// its OnCreate.
        /// </summary>
        void ShowOfficeFragment(string optionType)
        {
            Bundle arguments = new Bundle();
            arguments.PutString(RedeliveryInflightThankYouOfficeFragment.KeyTitle, RedeliveryHelper.GetThankYouAddressTitle(optionType));
            arguments.PutString(RedeliveryInflightThankYouOfficeFragment.KeyOffice, JsonHelper.Serialize(office));

            ShowFragment<RedeliveryInflightThankYouOfficeFragment>(optionType, fragmentOfficeTag, arguments);
        }

        /// <summary>
        /// Both titles are fixed resource strings; only the location and the instructions come from
        /// this activity's fields.
        /// </summary>
        void ShowSafePlaceFragment(string optionType)
        {
            Bundle arguments = new Bundle();
            arguments.PutString(RedeliveryInflightThankYouSafePlaceFragment.KeyTitle, StringResource.safeplace_location);
            arguments.PutString(RedeliveryInflightThankYouSafePlaceFragment.KeyLocation, safePlaceLocation);
            arguments.PutString(RedeliveryInflightThankYouSafePlaceFragment.KeyInstructionsTitle, StringResource.add_instructions);
            arguments.PutString(RedeliveryInflightThankYouSafePlaceFragment.KeyInstructionsMessage, safePlaceInstructions);

            ShowFragment<RedeliveryInflightThankYouSafePlaceFragment>(optionType, fragmentSafePlaceTag, arguments);
        }

        /// <summary>
        /// Makes the container visible every time, then adds a new T with the given arguments
        /// unless a fragment with that tag already exists. After recreation, the fragment manager
        /// restores earlier fragments itself. The tag check stops a duplicate from stacking on the
        /// restored one, which keeps its original arguments.
        /// </summary>
        void ShowFragment<T>(string optionType, string fragmentTag, Bundle arguments) where T : AndroidX.Fragment.App.Fragment, new()
        {
            FindViewById<FrameLayout>(Resource.Id.framelayout_thankyou_container).Visibility = ViewStates.Visible;

            if (SupportFragmentManager.FindFragmentByTag(fragmentTag) != null)
                return;

            T fragment = new T
            {
                Arguments = arguments
            };

            SupportFragmentManager
                .BeginTransaction()
                .Add(Resource.Id.framelayout_thankyou_container, fragment, fragmentTag)
                .Commit();
        }

        /// <summary>
        /// Handler for the link inside the collection message body set in OnCreate.
        /// </summary>
        void BringRightIdClick() => LinkHelper.OpenUrl(this, StringResource.bring_right_id_url);

        /// <summary>
        /// Opens the tracking screen with a left-right slide transition.
        /// </summary>
        void ButtonTrackClick(object sender, EventArgs e) => TransitionHelper.StartActivity<TrackAnItemActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
    }
}
