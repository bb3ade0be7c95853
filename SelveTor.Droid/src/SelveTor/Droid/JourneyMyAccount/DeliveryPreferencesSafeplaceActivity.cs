using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// The account's safe place: a place from the list (Other with its description) and
    /// instructions, or opting out of safe place deliveries. A safe place already set (the intent's
    /// KeySafeplace) can be changed or deleted.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class DeliveryPreferencesSafeplaceActivity : BaseActivity
    {
        public const string KeySafeplace = "key_safeplace";

        private static readonly TorvarelViewTypeDeliveryPreferencesAddSafeplace AddSafeplace = new TorvarelViewTypeDeliveryPreferencesAddSafeplace();
        private static readonly TorvarelViewTypeDeliveryPreferencesUpdateSafeplace UpdateSafeplace = new TorvarelViewTypeDeliveryPreferencesUpdateSafeplace();
        private static readonly TorvarelViewTypeDeliveryPreferencesUpdateSafeplaceOptOut UpdateSafeplaceOptOut = new TorvarelViewTypeDeliveryPreferencesUpdateSafeplaceOptOut();
        private static readonly TorvarelViewTypeDeliveryPreferencesUpdatedDialog UpdatedDialog = new TorvarelViewTypeDeliveryPreferencesUpdatedDialog();
        private static readonly TorvarelViewTypeDeliveryPreferencesOptedOutDialog OptedOutDialog = new TorvarelViewTypeDeliveryPreferencesOptedOutDialog();
        private static readonly TorvarelViewTypeDeliveryPreferencesConfirmDeleteDialog ConfirmDeleteDialog = new TorvarelViewTypeDeliveryPreferencesConfirmDeleteDialog();
        private static readonly TorvarelViewTypeDeliveryPreferencesDeletedDialog DeletedDialog = new TorvarelViewTypeDeliveryPreferencesDeletedDialog();

        private readonly MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));

        /// <summary>
        /// The safe places the app offers elsewhere, "No SafePlace" giving way to opting out.
        /// </summary>
        private readonly string[] places = ConsumerCollectionsHelper.SafePlaceDetailsRange()
            .Where(x => x.Key != ConsumerCollectionsHelper.NoSafePlaceKeyCode)
            .Select(x => x.Value)
            .Append(StringResource.opt_out)
            .ToArray();

        private DeliveryPreferenceModel safeplace;
        private SafePlacePageEditMode mode;
        private EditTextPrimary place, description, instructions;
        private CheckBox terms;
        private ScrollView scrollView;

        public override TorvarelViewType ViewToTrackOnRender => mode == SafePlacePageEditMode.Add ? AddSafeplace : mode == SafePlacePageEditMode.UpdateOptOut ? UpdateSafeplaceOptOut : UpdateSafeplace;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_delivery_preferences_safeplace);

            new CustomToolbar(this, StringResource.safeplace);

            // When nothing is set, safeplace stays null and the fields below stay empty.
            safeplace = JsonHelper.Deserialize<DeliveryPreferenceModel>(Intent.GetStringExtra(KeySafeplace));
            // The helper's Empty becomes Add and Existing becomes UpdateOptOut; any other result
            // becomes Update.
            mode = DeliveryPreferenceHelper.GetSafePlacePageEditMode(safeplace) switch
            {
                SafePlacePageEditMode.Empty => SafePlacePageEditMode.Add,
                SafePlacePageEditMode.Existing => SafePlacePageEditMode.UpdateOptOut,
                _ => SafePlacePageEditMode.Update
            };

            scrollView = FindViewById<ScrollView>(Resource.Id.scroll_view);
            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.choose_a_safeplace;
            place = FindViewById<EditTextPrimary>(Resource.Id.picker_safeplace);
            // Every choice from the picker goes through PlaceChosen, for tracking and to show the
            // right fields.
            place.SetPicker(StringResource.safeplace_location, places, PlaceChosen);
            description = Field(Resource.Id.et_safeplace_description, StringResource.description_of_safeplace, DeliveryPreferenceHelper.SafeplaceDescriptionMaxLength);
            instructions = Field(Resource.Id.et_safeplace_instructions, StringResource.add_instructions, DeliveryPreferenceHelper.SafeplaceInstructionsMaxLength);
            terms = FindViewById<CheckBox>(Resource.Id.cb_safeplace_terms);
            terms.Text = StringResource.i_accept_that_i_have_chosen_a_safeplace_;

            var save = FindViewById<ButtonPrimary>(Resource.Id.btn_save);
            save.Text = StringResource.save_preferences;
            save.Click += async (s, e) => await SaveAsync();

            var delete = FindViewById<ButtonSecondary>(Resource.Id.btn_delete);
            delete.Text = StringResource.delete;
            // Add hides Delete, so its tap and the delete call only come in the other modes.
            delete.Visibility = mode == SafePlacePageEditMode.Add ? ViewStates.Gone : ViewStates.Visible;
            delete.Click += (s, e) => ConfirmDelete();

            // A place that is not in the list is the description of Other.
            if (safeplace != null)
            {
                // The match is exact and case-sensitive against the list. A saved value that
                // differs from every entry, even only in case, opens as Other, with the value in
                // the description.
                var listed = places.Contains(safeplace.Value);
                place.Text = listed ? safeplace.Value : ConsumerCollectionsHelper.SafePlaceDetailsRange()[ConsumerCollectionsHelper.OtherSafePlaceKeyCode];
                description.Text = listed ? string.Empty : safeplace.Value;
                instructions.Text = safeplace.Instructions;
                // A saved safe place already had the terms accepted.
                terms.Checked = true;
            }
            // This runs after the fields are filled, so the visible fields match the saved place.
            ShowFieldsFor(place.Text);
        }

        private EditTextPrimary Field(int id, string hint, int maxLength)
        {
            var field = FindViewById<EditTextPrimary>(id);
            field.Hint = hint;
            field.SetMaxLength(maxLength);
            return field;
        }

        private void PlaceChosen(string chosen)
        {
            // The choice is tracked under the event for the current mode.
            TorvarelHelper.TrackEvent(Application, mode switch
            {
                SafePlacePageEditMode.Add => AddSafeplace.ChooseASafeplaceEvent(chosen),
                SafePlacePageEditMode.UpdateOptOut => UpdateSafeplaceOptOut.SelectASafeplaceEvent(chosen),
                _ => UpdateSafeplace.SelectASafeplaceEvent(chosen)
            });
            ShowFieldsFor(chosen);
        }

        /// <summary>
        /// Other asks for a description; opting out asks for nothing more.
        /// </summary>
        private void ShowFieldsFor(string chosen)
        {
            // Description is shown only for Other. Instructions and terms are hidden when opting
            // out.
            var optOut = DeliveryPreferenceHelper.IsOptOut(chosen);
            description.Visibility = DeliveryPreferenceHelper.IsSafeplaceOther(chosen) ? ViewStates.Visible : ViewStates.Gone;
            instructions.Visibility = optOut ? ViewStates.Gone : ViewStates.Visible;
            terms.Visibility = optOut ? ViewStates.Gone : ViewStates.Visible;
        }

        private async Task SaveAsync()
        {
            // The picker's text at save time decides everything below.
            var chosen = place.Text;
            var optOut = DeliveryPreferenceHelper.IsOptOut(chosen);
            var other = DeliveryPreferenceHelper.IsSafeplaceOther(chosen);
            // For Other the trimmed description is sent as the value. Otherwise the label from the
            // list is sent, including the opt out label.
            var value = other ? description.Text?.Trim() : chosen;
            // When opting out, instructions are dropped even if some were typed before.
            var instructionsText = optOut ? null : instructions.Text?.Trim();

            // The checks run in this order, and the first one to fail alerts and stops the save
            // before anything is tracked or sent.
            if (string.IsNullOrWhiteSpace(chosen))
            {
                InvalidDataAlert(scrollView, place, StringResource.please_select_a_safeplace);
                return;
            }
            // With a place chosen, this can only fail for Other with a blank description, since
            // otherwise the value is the chosen label.
            if (string.IsNullOrWhiteSpace(value))
            {
                InvalidDataAlert(scrollView, description, StringResource.please_enter_a_safeplace_name);
                return;
            }
            // The description is only checked for bins when Other is chosen, and its field is then
            // the one flagged. Instructions are always checked.
            if (!optOut && DeliveryPreferenceHelper.SafePlaceDescriptionHasBins(other ? value : null, instructionsText))
            {
                InvalidDataAlert(scrollView, new EditText[] { other ? description : null, instructions }, StringResource.a_bin_cannot_be_a_safeplace);
                return;
            }
            // The terms box is hidden when opting out, so it is only required otherwise.
            if (!optOut && !terms.Checked)
            {
                TooltipDialog.Show(this, StringResource.oops, StringResource.error_please_confirm_you_have_read_terms_and_conditions);
                return;
            }

            // The save is tracked before the request, so it is counted even when the request
            // fails. The instruction length is 0 when there are none.
            switch (mode)
            {
                case SafePlacePageEditMode.Add:
                    TorvarelHelper.TrackEvent(Application, AddSafeplace.SaveEvent);
                    TorvarelHelper.TrackEvent(Application, AddSafeplace.AddInstructionsEvent(chosen, instructionsText?.Length ?? 0));
                    break;
                case SafePlacePageEditMode.UpdateOptOut:
                    TorvarelHelper.TrackEvent(Application, UpdateSafeplaceOptOut.SaveEvent);
                    break;
                default:
                    TorvarelHelper.TrackEvent(Application, UpdateSafeplace.SaveEvent);
                    TorvarelHelper.TrackEvent(Application, UpdateSafeplace.AddInstructionsEvent(chosen, instructionsText?.Length ?? 0));
                    break;
            }

            // Add, update and opting out all use this one call. Instructions that are blank after
            // trimming are sent as null.
            var kept = await this.CallAsync(myAccountService.SetDeliveryPreferenceAsync(new DeliveryPreferenceModel
            {
                Subtype = StringResource.safeplace,
                Value = value,
                Instructions = string.IsNullOrEmpty(instructionsText) ? null : instructionsText
            }));
            // A null result shows no dialog and leaves the screen open for another try.
            if (kept != null)
            {
                // Opting out gets its own message and tracking.
                Done(optOut ? OptedOutDialog.OkEvent : UpdatedDialog.OkEvent, optOut ? OptedOutDialog : UpdatedDialog,
                    optOut ? StringResource.you_have_opted_out_of_safeplace_deliveries : StringResource.your_delivery_preferences_have_been_updated);
            }
        }

        private void ConfirmDelete()
        {
            // In Update mode the delete is tracked under the update events.
            TorvarelHelper.TrackEvent(Application, mode == SafePlacePageEditMode.UpdateOptOut ? UpdateSafeplaceOptOut.DeleteSafeplaceEvent : UpdateSafeplace.DeleteSafeplaceEvent);
            TorvarelHelper.TrackView(Application, ConfirmDeleteDialog);

            // The dialog names the saved value being deleted.
            var dialog = new TooltipDialog(this, StringResource.are_you_sure, $"{StringResource.safeplace}: {safeplace.Value}", canClose: true, useClickableUrl: false);
            dialog.AddPositiveButton(this, StringResource.continue_, async () =>
            {
                TorvarelHelper.TrackEvent(Application, ConfirmDeleteDialog.Continue);
                // The message only follows a delete that went through.
                if (await this.CallAsync(myAccountService.DeleteDeliveryPreferenceAsync(safeplace.Id)) != null)
                {
                    Done(DeletedDialog.OkEvent, DeletedDialog, StringResource.your_delivery_preferences_have_been_deleted);
                }
            });
            dialog.AddNegativeButton(this, StringResource.cancel, () => TorvarelHelper.TrackEvent(Application, ConfirmDeleteDialog.CancelEvent));
            dialog.Show();
        }

        /// <summary>
        /// Tells the user the change is kept; OK goes back to the preferences.
        /// </summary>
        private void Done(TorvarelEventType okEvent, TorvarelViewType dialogView, string message)
        {
            // OK on the dialog finishes this screen.
            TorvarelHelper.TrackView(Application, dialogView);
            TooltipDialog.ShowOkDialog(this, StringResource.thank_you, message, () =>
            {
                TorvarelHelper.TrackEvent(Application, okEvent);
                Finish();
            });
        }
    }
}
