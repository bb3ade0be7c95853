/*
 * Small view utilities: a type ancestry test, scrolling a ScrollView to bring a nested view into
 * sight, and switching a text input's error between shown and hidden. The error methods update
 * both the MaterialTextInput and the TextInputLayout's error text view, and they report any
 * exception to analytics instead of throwing it.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Utils;

using SelveTor.Droid.General;
using System;
using System.Runtime;

namespace SelveTor.Droid.HelperUI
{
    internal class ViewHelper
    {
        #region Methods
        /// <summary>
        /// Walks up the CLR base types of child: returns true if its type is parentType or derives
        /// from it, and false once the chain runs out.
        /// </summary>
        public static bool InstanceOf(View child, Type parentType)
        {
            var temp = child.GetType();
            if (temp.Equals(parentType))
            {
                return true;
            }

            while (!temp.Equals(parentType))
            {
                temp = temp.BaseType ;

                if (temp == null)
                {
                    return false;
                }
            }
            return true;
        }

        public static void ScrollToView(ScrollView scrollview, View viewToBeShown)
        {
            if (scrollview == null || viewToBeShown == null)
                return;

            // Posting runs the measurement after pending layout, when the Top values are set.
            scrollview.Post(() =>
    {
        // Top is relative to the parent, so offsets are summed up the chain through the
        // ScrollView's direct child; a view at Top 50 inside a layout at Top 100 gives 150.
        int totalY = viewToBeShown.Top;
        if (viewToBeShown.Parent != null)
        {
            while (!ViewHelper.InstanceOf((View)viewToBeShown.Parent, typeof(ScrollView)))
            {
                if (viewToBeShown.Parent == null)
                {
                    break;
                }
                viewToBeShown = (View)viewToBeShown.Parent;
                totalY += viewToBeShown.Top;
            }
        }

        // A 20 px margin leaves some space above the view: 150 scrolls to 130, while 15 scrolls to
        // 15.
        var offset = totalY > 20 ? 20 : 0;

        scrollview.SmoothScrollTo(0, (totalY - offset));
    });
        }

        public static void SetValidHideError(TextInputLayout textInputLayout, MaterialTextInput materialTextInput)
        {
            try
            {
                materialTextInput?.SetValid();
                if (textInputLayout is null == false)
                {
                    var textViewError = textInputLayout.FindViewById<TextView>(Resource.Id.textinput_error);
                    if (textViewError != null)
                    {
                        textInputLayout!.Error = null;
                        // Setting the error text size to 0 px collapses the error line so it takes
                        // no height.
                        textViewError.SetTextSize(ComplexUnitType.Px, 0f);
                    }
                }
            }
            catch (Exception e)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(ViewHelper), e, nameof(SetValidHideError));
            }
        }

        public static void SetInvalidShowError(TextInputLayout textInputLayout, MaterialTextInput materialTextInput, string errorMessage = " " /*needed space to refresh view height when changing*/)
        {
            try
            {
                materialTextInput?.SetInvalid(errorMessage);
                if (textInputLayout is null == false)
                {
                    var textViewError = textInputLayout.FindViewById<TextView>(Resource.Id.textinput_error);
                    if (textViewError != null)
                    {
                        textInputLayout!.Error = errorMessage;
                        // The default single space gives a blank error sized 0, so the layout
                        // refreshes without showing text; any other message uses the regular font
                        // size.
                        float fontSize = errorMessage == " " ? 0f : FontHelper.GetFontSize(App.Context, FontSizeType.Regular);
                        textViewError.SetTextSize(ComplexUnitType.Px, fontSize);
                    }
                }
            }
            catch (Exception e)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(ViewHelper), e, nameof(SetInvalidShowError));
            }
        }
        #endregion Methods
    }
}
