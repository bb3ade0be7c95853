/*
 * Holds one accessibility preference row: a container, an icon, an on/off switch, a title, a
 * description and a "how it works" text. Title and description start empty for binding to fill.
 * The how-it-works text is given its fixed resource wording and red colour here.
 */
using Android.Views;
using Android.Widget;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Google.Android.Material.MaterialSwitch;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
	public class MyAccountAccessibilityPreferencesViewHolder : RecyclerViewHolderBase
	{
        public readonly LinearLayout ll_my_account_accessibility_preference;
        public readonly ImageView iv_accessibility_preference;
        /// <summary>
        /// Unlike the other fields, the switch is not readonly, so it can be replaced after
        /// construction.
        /// </summary>
        public MaterialSwitch preference_switch;
        public readonly TextviewPrimary tv_accessibility_preference_title;
        public readonly TextviewPrimary tv_accessibility_preference_description;
        public readonly TextviewPrimary tv_accessibility_preference_how_it_works;

        public MyAccountAccessibilityPreferencesViewHolder(View view) : base(view)
        {
            ll_my_account_accessibility_preference = view.FindViewById<LinearLayout>(Resource.Id.ll_my_account_accessibility_preference);
            iv_accessibility_preference = view.FindViewById<ImageView>(Resource.Id.iv_accessibility_preference);
            preference_switch = view.FindViewById<MaterialSwitch>(Resource.Id.my_account_accessibility_preference_switch);
            tv_accessibility_preference_title = view.FindViewById<TextviewPrimary>(Resource.Id.tv_accessibility_preference_title);
            // Styling takes its context from the view itself rather than from an activity
            // parameter.
            FontHelper.SetStyle(view.Context, tv_accessibility_preference_title, string.Empty, FontSizeType.Body, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            tv_accessibility_preference_description = view.FindViewById<TextviewPrimary>(Resource.Id.tv_accessibility_preference_description);
            FontHelper.SetStyle(view.Context, tv_accessibility_preference_description, string.Empty, FontSizeType.Body, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            tv_accessibility_preference_how_it_works = view.FindViewById<TextviewPrimary>(Resource.Id.tv_how_it_works);
            // This is the only text given content at construction. It uses the how_it_works
            // resource string in red, and SetStyle also receives two extra arguments, null and
            // true.
            FontHelper.SetStyle(view.Context, tv_accessibility_preference_how_it_works, StringResource.how_it_works, FontSizeType.Body, FontFaceType.Regular, ColorHelper.RedHexD40918, null, true);
        }
    }
}
