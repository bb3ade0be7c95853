/*
 * Shows a checklist of five password rules and sets each rule's tick image as validation results
 * arrive. OnCreate takes the view model from the hosting activity's ViewModelProvider.
 * OnCreateView builds the checklist with every tick unchecked, and OnViewCreated subscribes to the
 * view model's validation result. Each result reaches OnChanged, which asks the view model, rule
 * by rule through GetValidationDrawable, whether the result meets that rule and swaps the matching
 * image. The image fields are filled in OnCreateView and read in OnChanged.
 */
using System;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Shared.Registration;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Registration.ViewModels;
using Library.SelveTor.Portable.SharedResources;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.General
{
    
    /// <summary>
    /// Generic over the view model type so each hosting screen can supply its own implementation of
    /// the validation content interface; T is used only to look that instance up.
    /// </summary>
    public class PasswordValidationFragment<T> : Fragment, IObserver where T : IPasswordValidationViewModelContent
    {
        /// <summary>
        /// The rules are checked by the screen's view model of type T.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // An activity-scoped provider returns the same instance for T that the activity and
            // its other fragments get, so results published there reach this fragment. The as cast
            // leaves viewModel null when that instance does not implement the interface.
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(T))) as IPasswordValidationViewModelContent;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // This runs only after OnCreateView has returned a view, so viewModel is set and the
            // tick images exist before the first result reaches OnChanged.
            viewModel.Content.GetValidationResult().Observe(this, this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without a view model there is nothing to observe, so no view is created and the
            // fragment shows nothing.
            if (viewModel == null)
            {
                return null;
            }

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var validationView = inflater.Inflate(Resource.Layout.fragment_password_validation, container, false);
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.your_password_must_contain), 
                StringResource.your_password_must_contain, FontSizeType.Size20, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            //minimum chars
            iv_minChar_tick = validationView.FindViewById<ImageView>(Resource.Id.iv_minChar_tick);
            // Every tick starts unchecked and stays that way until the first result arrives in
            // OnChanged.
            iv_minChar_tick.SetImageResource(Resource.Drawable.ic_password_validation_unchecked);
            
            //at least 1 letter
            iv_min1letter_tick = validationView.FindViewById<ImageView>(Resource.Id.iv_min1letter_tick);
            iv_min1letter_tick.SetImageResource(Resource.Drawable.ic_password_validation_unchecked);
            
            //at least 1 number
            iv_min1Number_tick = validationView.FindViewById<ImageView>(Resource.Id.iv_min1Number_tick);
            iv_min1Number_tick.SetImageResource(Resource.Drawable.ic_password_validation_unchecked);
            
            //at least 1 special char
            iv_min1SpecialChar_tick = validationView.FindViewById<ImageView>(Resource.Id.iv_min1SpecialChar_tick);
            iv_min1SpecialChar_tick.SetImageResource(Resource.Drawable.ic_password_validation_unchecked);
            
            //no spaces
            iv_noSpace_tick = validationView.FindViewById<ImageView>(Resource.Id.iv_noSpace_tick);
            iv_noSpace_tick.SetImageResource(Resource.Drawable.ic_password_validation_unchecked);
            
            // Labels for the five rules, in the same order as the tick images above.
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.valid_password_minChar), 
                StringResource.at_least_8_characters, FontSizeType.Size18, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.valid_password_at_least_1_letters), 
                StringResource.at_least_1_letter, FontSizeType.Size18, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.valid_password_at_least_1_numbers), 
                StringResource.at_least_1_number, FontSizeType.Size18, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.valid_password_at_least_1_special_chars), 
                StringResource.at_least_1_special_character, FontSizeType.Size18, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(inflater.Context, validationView.FindViewById<TextviewPrimary>(Resource.Id.valid_password_3_neg_1_no_spaces), 
                StringResource.no_spaces, FontSizeType.Size18, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            
            return validationView;
        }
        
        public void OnChanged(Object obj)
        {
            // The LiveData hands over a Java object; JavaCast wraps it as the bound
            // PasswordValidationResult type.
            var result = obj.JavaCast<PasswordValidationResult>();

            // All five ticks are recomputed for every result, so a rule that stops being met goes
            // back to unchecked.
            iv_minChar_tick.SetImageResource(GetValidationDrawable(result, PasswordCriteria.MinChars));
            iv_min1letter_tick.SetImageResource(GetValidationDrawable(result, PasswordCriteria.MinOneLetter));
            iv_min1Number_tick.SetImageResource(GetValidationDrawable(result, PasswordCriteria.MinOneNumber));
            iv_min1SpecialChar_tick.SetImageResource(GetValidationDrawable(result, PasswordCriteria.MinOneSpecialChar));
            iv_noSpace_tick.SetImageResource(GetValidationDrawable(result, PasswordCriteria.NoSpaces));
        }

        /// <summary>
        /// The view model decides from result.Result whether the rule is met. For example, if only
        /// MinChars is reported as met, the minimum-length tick shows checked and the other four
        /// show unchecked.
        /// </summary>
        int GetValidationDrawable(PasswordValidationResult validationResult, PasswordCriteria validationRule)
        {
            return viewModel.Content.HasMetValidationRule(validationResult.Result, validationRule)
                ? Resource.Drawable.ic_password_validation_checked
                : Resource.Drawable.ic_password_validation_unchecked;
        }
        
        /// <summary>
        /// These are assigned in OnCreateView and read in OnChanged.
        /// </summary>
        private ImageView iv_minChar_tick, iv_min1letter_tick, iv_min1Number_tick, iv_min1SpecialChar_tick, iv_noSpace_tick;
        IPasswordValidationViewModelContent viewModel;
    }
}
