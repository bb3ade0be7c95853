/*
 * Base for the consent pages. OnCreate reads one Page from the fragment arguments as JSON.
 * OnCreateView inflates the shared page layout, sets the title and a body whose first
 * [text](target) markup becomes a tappable link to the cookies screen, and hides the info line.
 * Subclasses call base.OnCreateView first, then wire their own controls on FragmentView. Consent
 * choices gather in ConsentPreferences, which AddMandatoryPreferences seeds with every
 * non-optional category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Microsoft.AppCenter.Analytics;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.ConsentManager
{
    public abstract class ConsentChildFragmentBase: Fragment
    {
        /// <summary>
        /// Argument key under which the Page is stored as a JSON string; OnCreate reads it back.
        /// </summary>
        public static string PageKey = "page_key";
        
        protected Page Page;
        protected View FragmentView;
        /// <summary>
        /// Red message line. OnCreateView hides it, and DisplayInfoMessage restyles its text
        /// without setting its visibility.
        /// </summary>
        protected TextviewPrimary _info_tv;
        
        public virtual void DisplayInfoMessage(string message)
        {
            if (_info_tv != null)
            {
                FontHelper.SetStyle(Context, _info_tv, message, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.RedHexD40918, null);
            }
        }

        /// <summary>
        /// Maps category id to consent flag. Subclasses hand it to the parent fragment, and
        /// AddMandatoryPreferences puts true into it for the required categories.
        /// </summary>
        protected Dictionary<int, bool> ConsentPreferences = new Dictionary<int, bool>();
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            if (Arguments != null)
            {
                // Without arguments Page stays null, yet OnCreateView reads Page.Title and
                // Page.Body without a check, so the fragment must be created with PageKey set.
                Page = JsonHelper.Deserialize<Page>(Arguments.GetString(PageKey));
            }
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            FragmentView = inflater.Inflate(Resource.Layout.consent_manager_child_one, container, false);
            
            var titleTv = FragmentView.FindViewById<TextviewPrimary>(Resource.Id.consent_manager_child_one_title);
            FontHelper.SetStyle(container.Context, titleTv, 
                Page.Title, FontSizeType.LargeHigh, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);
            
            var bodyTv = FragmentView.FindViewById<TextviewPrimary>(Resource.Id.consent_manager_child_one_info);
            // Item1 is the body with the markup reduced to its link text, and Item2 is that link
            // text. Both are empty when no markup matches, which leaves the body view blank. The
            // link text is also passed as the bold text, so its first occurrence is drawn bold.
            var text = ExtratLinkFromText(Page.Body);
            bodyTv.SetTextLink(text.Item1,
                ColorHelper.BlackHex2A2A2D, ColorHelper.RedHexD40918,
                HyperlinkHelper.Create(text.Item1, text.Item2, OpenCookiesAction),
                text.Item2, FontSizeType.Medium);
            
            _info_tv = FragmentView.FindViewById<TextviewPrimary>(Resource.Id.consent_manager_child_one_info_tv);
            
            // The layout may lack the info line, hence the check.
            if(_info_tv != null) _info_tv.Visibility = ViewStates.Gone;
            
            // Subclasses ignore this return value and return FragmentView themselves.
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        protected void AddMandatoryPreferences()
        {
            var categoryList = Page?.Categories?.Where(x => !x.IsOptional).ToList();

            if (categoryList != null)
            {
                foreach (Category category in categoryList)
                {
                    // TryAdd keeps an existing entry for the same id, so a value set earlier, even
                    // false, is not overwritten.
                    ConsentPreferences?.TryAdd(category.ConsentManagerCategoryId, true);
                }
            }
        }
        
        /// <summary>
        /// Finds one [text](target) pair and returns the text with that markup replaced by its
        /// inner text. Example: "Read our [cookie policy](x) now" has '[' at 9 and ']' at 23, so
        /// the inner text is Substring(10, 13) = "cookie policy", and the result is ("Read our
        /// cookie policy now", "cookie policy").
        /// </summary>
        private Tuple<string, string> ExtratLinkFromText(string text)
        {
            
            if (string.IsNullOrEmpty(text)) return new Tuple<string, string>("", "");

            var fBracket = text.IndexOf("[");
            var sBracket = text.IndexOf("]");
            var fBrace = text.IndexOf("(");
            var sBrace = text.IndexOf(")");
            // Only the first '[', ']', '(' and ')' of the whole text count. They must come in that
            // order with ']' directly before '(', so a '(' earlier in the text makes the match
            // fail.
            if (fBracket < sBracket && sBracket < fBrace && fBrace < sBrace && sBracket + 1 == fBrace)
            {
                var inlineText = text.Substring(fBracket + 1, sBracket - fBracket - 1);
                // The part in parentheses is dropped; the link's tap opens the cookies screen
                // whatever target was written.
                text = text.Replace(text.Substring(fBracket, sBrace- fBracket + 1), inlineText);
                return new Tuple<string, string>(text, inlineText);
            }
            
            return new Tuple<string, string>("", "");
        }
        
        private void OpenCookiesAction()
        {
            TransitionHelper.StartActivity<CookiesActivity>(Activity, FooterViewType.Main, TransitionAnimationType.SlideUpDown);
        }
    }
}
