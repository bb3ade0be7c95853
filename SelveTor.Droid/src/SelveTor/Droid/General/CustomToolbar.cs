/*
 * Configures a toolbar that is already inflated in the activity's layout: the back arrow, title,
 * subtitle, beta banner, help icon and delete label, all driven by constructor flags. The activity
 * must contain the customV2Toolbar, fl_toolbar and linearlayout_title views, because every lookup
 * is used without a null check. A tap on the arrow or the title area runs leftAction when one is
 * given. Otherwise it calls OnBackClicked on a BaseActivity, and on any other activity type the
 * tap does nothing. The small public methods adjust visibility and the title afterwards.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.Core.View;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.General
{
    public class CustomToolbar
    {
        public TextviewPrimary tv_title, tv_subtitle, tv_beta, tv_delete;
        public ImageView iv_help, iv_left, iv_right;
        public LinearLayout linear_layout_title;
        FrameLayout fl_toolbar;
        private Activity activity;

        /// <summary>
        /// The flags overlap. noBack removes the arrow and all click handling, and deleteitem hides
        /// the help icon even when helpAction is supplied.
        /// </summary>
        public CustomToolbar(Activity activity, string title, string subtitle = null, Action helpAction = null, bool showBetaBanner = false, Action leftAction = null, bool noBack = false, bool isbasket = false, bool isRedTitle = false, bool deleteitem = false)
        {
            this.activity = activity;
            var toolbar = activity.FindViewById<LinearLayout>(Resource.Id.customV2Toolbar);
            toolbar.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            fl_toolbar = activity.FindViewById<FrameLayout>(Resource.Id.fl_toolbar);

            // The arrow is always made visible and red-tinted here. Only noBack hides it again.
            iv_left = toolbar.FindViewById<ImageView>(Resource.Id.thebackarrow);
            iv_left.SetImageResource(Resource.Drawable.ic_back_arrow);
            iv_left.TintIcon(ColorHelper.RedHexD40918);
            iv_left.Visibility = Android.Views.ViewStates.Visible;
            iv_left.ContentDescription = AccessibilityResource.back;

            linear_layout_title = activity.FindViewById<LinearLayout>(Resource.Id.linearlayout_title);
            // With the arrow gone, the title layout gets a ResDim_x3 left margin and a ResDim_y1_5
            // right margin so it does not sit in the space the arrow used.
            if (noBack)
            {
                iv_left.Visibility = Android.Views.ViewStates.Gone;
                var lp = (LinearLayout.LayoutParams)linear_layout_title.LayoutParameters;
                var pixelMargin = ResourcesHelper.GetDimension(activity, Resource.Dimension.ResDim_x3);
                var rightMargin = ResourcesHelper.GetDimension(activity, Resource.Dimension.ResDim_y1_5);
                lp.SetMargins((int)pixelMargin, 0, (int)rightMargin, 0);
            }

            tv_title = toolbar.FindViewById<TextviewPrimary>(Resource.Id.textview_back_title);
            tv_title.SetStyle(null, FontSizeType.FontSize20, FontFaceType.RegularItalic,
                            isRedTitle ? ColorHelper.RedHexD40918 : ColorHelper.BlackHex2A2A2D);

            // AccessibilityHeading exists only from API 28 (P), so older devices skip it. The
            // delegate on the title changes how double-tap is announced.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.P))
            {
                tv_title.AccessibilityHeading = true;
                tv_title.SetAccessibilityDelegate(new NoDoubleClickAnnouncementDelegate());
            }

            tv_subtitle = toolbar.FindViewById<TextviewPrimary>(Resource.Id.textview_back_sub_title);
            tv_subtitle.SetStyle(null, FontSizeType.FontSize18, FontFaceType.RegularItalic, ColorHelper.BlackHex2A2A2D);


            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.P))
            {
                tv_subtitle.AccessibilityHeading = true;
            }

            // The beta label is looked up in fl_toolbar, not in the inner toolbar. It is styled
            // every time but shown only when showBetaBanner is true.
            tv_beta = fl_toolbar.FindViewById<TextviewPrimary>(Resource.Id.textview_beta);
            tv_beta.SetStyle(StringResource.beta, FontSizeType.FontSize16, FontFaceType.RegularBoldItalic, ColorHelper.WhiteHexFFFFFF, ColorHelper.GreenHex47831E);

            if (showBetaBanner)
            {
                tv_beta.Visibility = Android.Views.ViewStates.Visible;
            }

            iv_right = toolbar.FindViewById<ImageView>(Resource.Id.thehelp_icon);
            tv_delete = toolbar.FindViewById<TextviewPrimary>(Resource.Id.delete_item);

            // Invisible rather than Gone keeps the icon's space, so the title stays in the same
            // place whether or not help is offered.
            if (helpAction == null)
            {
                iv_right.Visibility = Android.Views.ViewStates.Invisible;
            }
            else
            {
                iv_right.SetImageResource(Resource.Drawable.ic_red_help_icon, helpAction: helpAction);
                // The basket variant draws the help icon at 0.8 scale; every other screen uses
                // 0.6.
                if (!isbasket)
                {
                    iv_right.ScaleX = 0.6f;
                    iv_right.ScaleY = 0.6f;
                }
                else
                {
                    iv_right.ScaleX = 0.8f;
                    iv_right.ScaleY = 0.8f;
                }
                
                iv_right.Visibility = Android.Views.ViewStates.Visible;
                iv_right.ContentDescription = AccessibilityResource.help;
            }

            // The delete label replaces the help icon. No click handler is attached here, so
            // callers hook tv_delete through the public field.
            if (deleteitem)
            {
                iv_right.Visibility = Android.Views.ViewStates.Gone;
                tv_delete.Visibility = Android.Views.ViewStates.Visible;
                tv_delete.SetStyle(StringResource.delete, FontSizeType.FontSize17, FontFaceType.RegularItalic, ColorHelper.RedHexD40918);
            }

            //title of page
            if (string.IsNullOrEmpty(title))
            {
                // An empty title becomes Invisible and keeps its space, while an empty subtitle
                // below becomes Gone.
                tv_title.Visibility = Android.Views.ViewStates.Invisible;
            }
            else
            {
                tv_title.Visibility = Android.Views.ViewStates.Visible;
                tv_title.Text = title;
                tv_title.ContentDescription = title;
            }

            if (string.IsNullOrEmpty(subtitle))
            {
                tv_subtitle.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                tv_subtitle.Visibility = Android.Views.ViewStates.Visible;
                tv_subtitle.Text = subtitle;
                tv_subtitle.ContentDescription = subtitle;
                // With a subtitle, the frame height is set to ResDim_toolbar_height_default so
                // both lines fit. The params must be reassigned for the change to take effect.
                var height = activity.Resources.GetDimension(Resource.Dimension.ResDim_toolbar_height_default);
                var toolbarLayout = fl_toolbar.LayoutParameters;
                toolbarLayout.Height = (int)height;
                fl_toolbar.LayoutParameters = toolbarLayout;
            }

            // The arrow and the whole title area share the same handler, which makes the title a
            // larger back target. With noBack set, neither one responds to taps.
            if (!noBack)
            {
                iv_left.Click += delegate
                {
                    if (leftAction != null)
                    {
                        leftAction?.Invoke();
                        return;
                    }

                    if (activity != null)
                    {
                        if (activity is BaseActivity baseActivity && baseActivity != null)
                        {
                            baseActivity.OnBackClicked();
                            return;
                        }
                    }
                };
                linear_layout_title.Click += delegate
                 {
                     if (leftAction != null)
                     {
                         leftAction?.Invoke();
                         return;
                     }

                     if (activity != null)
                     {
                         if (activity is BaseActivity baseActivity && baseActivity != null)
                         {
                             baseActivity.OnBackClicked();
                             return;
                         }
                     }
                 };
            }
        }

        private AccessibilityDelegateCompat override_accessability()
        {
            return null;
        }

        /// <summary>
        /// Invisible keeps the arrow's space, so the title does not shift when it is hidden.
        /// </summary>
        public void HideLeftNav()
        {
            iv_left.Visibility = Android.Views.ViewStates.Invisible;
        }

        public void ShowLeftNav()
        {
            iv_left.Visibility = Android.Views.ViewStates.Visible;
        }

        internal Android.Views.View GetLeftView()
        {
            return iv_left;
        }

        internal Android.Views.View GetRightView()
        {
            return iv_right;
        }

        /// <summary>
        /// ContentDescription is updated along with Text so screen readers announce the new title.
        /// </summary>
        internal void UpdateTitleString(string newTitle)
        {
            this.tv_title.Text = newTitle;
            this.tv_title.ContentDescription = newTitle;
        }
        
        /// <summary>
        /// Any maxLines above 1 applies the same taller frame height as the subtitle case. A value
        /// of 1 or less leaves the current height unchanged.
        /// </summary>
        internal void SetTitleMaxLines(int maxLines)
        {
            this.tv_title.SetMaxLines(maxLines);

            if (maxLines > 1)
            {
                var height = activity.Resources.GetDimension(Resource.Dimension.ResDim_toolbar_height_default);
                var toolbarLayout = fl_toolbar.LayoutParameters;
                toolbarLayout.Height = (int)height;
                fl_toolbar.LayoutParameters = toolbarLayout;
            }
        }
    }
}
