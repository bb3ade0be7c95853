/*
 * Builds the header area of an address search: a hidden page title, a hidden results label, an
 * instruction text, one required input with a Find address button, and a message showing how many
 * address searches are left today. The button starts disabled. EditFieldPropertyChanged enables it
 * only while the input passes its not-empty validator. The remaining count is read from the
 * counter store once at construction. DisplaySearchLimit either re-reads the count or consumes a
 * search, then refreshes the message. When exactly 10 or 0 searches are left, it also shows a
 * tooltip with a link to a page about the limit. ShowResultsText and HideResultsText only toggle
 * the results block.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Google.Android.Material.TextField;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Enums;
using Java.Lang;
using Android.Content.PM;
using Library.SelveTor.Portable;
using Library.SelveTor.Shared.Helper;
using Environment = System.Environment;
using String = System.String;
using Microsoft.Maui.ApplicationModel.Communication;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class FindPostcodeAddressContentAreaViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// Created once per holder. Every read or update of the daily search count in this class
        /// goes through this instance.
        /// </summary>
        private readonly SqlPostcodeAnywhere sqlPostcodeAnywhere;
        private readonly Activity activity;
        /// <summary>
        /// Public so code outside the holder can reach the input layout, the button and the limit
        /// message. This class attaches no click handler to btn_find_address itself.
        /// </summary>
        public readonly TextInputLayout et_searchbar;
        public readonly ButtonPrimary btn_find_address;
        private readonly LinearLayout ll_limit;
        private readonly LinearLayout ll_results;
        private readonly TextviewPrimary tv_message;
        public readonly TextviewPrimary tv_limit_message;

        /// <summary>
        /// Wraps the edit text inside et_searchbar together with a StringNotEmptyValidator. Its
        /// IsValid value drives both the error styling and the button's enabled state.
        /// </summary>
        public OutlineEditField PostCode { get; set; }
        public TextviewPrimary PageTitle { get; set; }
        public TextviewPrimary ResultsText { get; set; }

        /// <summary>
        /// When pageTitle is null, the title falls back to the find-a-postcode-or-address resource
        /// string. The handler is only passed on to the base class.
        /// </summary>
        public FindPostcodeAddressContentAreaViewHolder(View itemView, EventHandler handler, Activity activity, String pageTitle = null) : base(itemView, handler)
		{
            this.activity = activity;
            sqlPostcodeAnywhere = new SqlPostcodeAnywhere();

            // Only the root itself is marked not important for accessibility, so screen readers go
            // to its children instead of reading the root as one node.
            View rootView = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
            rootView.ImportantForAccessibility = ImportantForAccessibility.No;

            PageTitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_page_title);
            // The title is fully styled before it is hidden, so code that later makes it visible
            // does not need to restyle it. Gone also removes it from layout space.
            FontHelper.SetStyle(activity, PageTitle, pageTitle ?? StringResource.find_a_postcode_or_address, FontSizeType.Heading4, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            PageTitle.Visibility = ViewStates.Gone;

            ll_results = itemView.FindViewById<LinearLayout>(Resource.Id.ll_results);
            // The results block stays hidden until ShowResultsText is called.
            ll_results.Visibility = ViewStates.Gone;
            
            ResultsText = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_results);
            FontHelper.SetStyle(activity, ResultsText, "Results", FontSizeType.Heading2, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            
            tv_message = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_message);
            FontHelper.SetStyle(activity, tv_message, StringResource.fill_in_the_details_you_know_and_we_ll_do_the_rest, FontSizeType.Body, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            // The content description repeats the visible text so screen readers announce the same
            // wording.
            tv_message.ContentDescription = StringResource.fill_in_the_details_you_know_and_we_ll_do_the_rest;
            
            et_searchbar = itemView.FindViewById<TextInputLayout>(Resource.Id.til_street);
            // The validator fails on an empty string, which is the field's starting state.
            PostCode = new OutlineEditField(et_searchbar.FindViewById<OutlineEditTextPrimary>(Resource.Id.et_valitdation), new StringNotEmptyValidator());
            PostCode.Input.SetLineStyle(StringResource.type_part_of_an_address_, false);
            // Sets the keyboard action key to Go instead of the default action.
            PostCode.Input.ImeOptions = ImeAction.Go;
            FontHelper.SetEditTextCapitalLetter(PostCode.Input);
            // Each property change on the field re-runs validation styling and recomputes the
            // button's enabled state.
            PostCode.PropertyChanged += EditFieldPropertyChanged;
            PostCode.SetAccRequired();
            PostCode.Input.ImeOptions = ImeAction.Go;

            btn_find_address = itemView.FindViewById<ButtonPrimary>(Resource.Id.btn_find_address);
            btn_find_address.Text = StringResource.find_address;
            // Disabled at start because the field is empty and no PropertyChanged event has fired
            // yet.
            btn_find_address.Enabled = false;

            // This call only reads the count; constructing the holder does not use up a search.
            int remainingSearchCounter = sqlPostcodeAnywhere.GetRemainingSearchCounter();
            ll_limit = itemView.FindViewById<LinearLayout>(Resource.Id.ll_limit);
            
            // The count is formatted into the resource template, for example 25 for a user with 25
            // searches left.
            String fullLimitMessage = String.Format(StringResource.you_have_number_address_searches_left_today, remainingSearchCounter);
            tv_limit_message = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_limit_message);
            FontHelper.SetStyle(activity, tv_limit_message, fullLimitMessage, FontSizeType.Subheading, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            tv_limit_message.ContentDescription = fullLimitMessage;
            // Made important and focusable so a screen reader can stop on the limit message on its
            // own.
            tv_limit_message.ImportantForAccessibility = ImportantForAccessibility.Yes;
            tv_limit_message.Focusable = true;
        }

        /// <summary>
        /// Ignores senders that are not an OutlineEditField. An invalid field switches its input to
        /// error mode and a valid one back to default mode. The button always follows
        /// PostCode.IsValid rather than the sender, so it tracks only the postcode field.
        /// </summary>
        private void EditFieldPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is OutlineEditField val)
            {
                if (!val.IsValid) val.Input.SetErrorMode();
                else val.Input.SetDefaultMode();

                btn_find_address.Enabled = PostCode.IsValid;
            }
        }

        public void ShowResultsText()
        {
            ll_results.Visibility = ViewStates.Visible;
        }

        public void HideResultsText()
        {
            ll_results.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// With true, the value returned by UpdateSearchForAddressPostcode is used as the new
        /// remaining count. With false, the stored count is only re-read. The message text and its
        /// content description are updated in both cases. Examples: 11 left updates the text only;
        /// 10 left updates the text and opens the tooltip; 5 left updates the text only; 0 left
        /// opens the tooltip again.
        /// </summary>
        public void DisplaySearchLimit(bool updateSearchCounter)
        {
            int remainingSearchCounter = updateSearchCounter
                ? sqlPostcodeAnywhere.UpdateSearchForAddressPostcode()
                : sqlPostcodeAnywhere.GetRemainingSearchCounter();

            tv_limit_message.Text = String.Format(StringResource.you_have_number_address_searches_left_today, remainingSearchCounter);
            tv_limit_message.ContentDescription = tv_limit_message.Text;

            if (remainingSearchCounter <= 10)
            {
                if (remainingSearchCounter == 10 || remainingSearchCounter == 0)
                {
                    // The dialog text is the count sentence, a newline, then the find-out-why
                    // sentence. HyperlinkHelper receives the whole text, the phrase to mark within
                    // it and FindOutMoreLimitAction to run when that phrase is tapped.
                    String dialogMessage = String.Format(StringResource.you_have_number_address_searches_left_today, remainingSearchCounter) + Environment.NewLine + StringResource.find_out_why_there_is_a_limit;

                    TooltipDialog.Show(activity, null, dialogMessage: dialogMessage,
                        HyperlinkHelper.Create(dialogMessage, StringResource.find_out_why_there_is_a_limit, FindOutMoreLimitAction));
                }
            }
        }

        /// <summary>
        /// Opens the limit information page from the URL resource, using the holder's activity.
        /// </summary>
        private void FindOutMoreLimitAction()
        {
            LinkHelper.OpenUrl(activity, UrlStringResource.postcode_anywhere);
        }

        /// <summary>
        /// Builds a three-button alert explaining the search limit. Find out more opens the same
        /// page as the tooltip link, call us opens the phone dialer with a number from the string
        /// resources, and cancel has no action.
        /// </summary>
        private void LimitClick()
        {
            var builder = AlertHelper.GetDialog(activity, StringResource.why_do_we_set_a_limit_on_searches, StringResource.our_postcode_finder_and_address_finder_is_for_, Resource.Style.AppCompatAlertDialogStyle);
            AlertHelper.SetPositiveButton(builder, StringResource.find_out_more, FindOutMoreLimitAction);
            AlertHelper.SetNegativeButton(builder, StringResource.call_us, () => { PhoneDialer.Open(StringResource._0845_postcode_anywhere_tel); });
            AlertHelper.SetNeutralButton(builder, StringResource.cancel, null);
            AlertHelper.Show(activity, builder, null, false);
        }
    }
}
