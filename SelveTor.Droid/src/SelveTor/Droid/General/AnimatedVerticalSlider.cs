/*
 * Drives a panel that slides up over the screen and back down when its button is pressed. The
 * constructor looks up its views by ID in the activity's current layout, so that layout must
 * already be set. The button's click raises OnSlide and then calls ShowPopup or HidePopup,
 * depending on whether the content frame is visible. Both directions run one TranslateAnimation on
 * the button frame and the content frame over the distance given by AnimationHeight. Visibility,
 * the arrow image and colours are switched in the animation's start and end handlers.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.Content;
using Library.SelveTor.Portable.PostcodeAnywhere;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.General
{
    public class AnimatedVerticalSlider
    {
        /// <summary>
        /// Raised on every button press, before the slide starts, with null event args.
        /// </summary>
        public EventHandler OnSlide;

        private Activity activity;
        private FrameLayout flSliderButton;
        private FrameLayout flSliderContent;
        private ButtonSingleClick buttonSlider;
        private ImageView ivSliderArrow;
        private Space spaceSlider;
        private LinearLayout llRoot;
        private LinearLayout llSliderBackground;
        private LinearLayout llSlider;
        private int backgroundLayoutResource;
        private int animationSlideMilliseconds;
        private int? animationHeight;

        public int BackgroundLayoutResource
        {
            get { return backgroundLayoutResource; }
            // Only a changed value is acted on. Each new layout is inflated and appended to the
            // background, and views added before stay in place. Setting 0, the initial value, does
            // nothing.
            set
            {
                if (backgroundLayoutResource != value)
                {
                    backgroundLayoutResource = value;
                    var backgroundView = LayoutInflater.From(activity).Inflate(backgroundLayoutResource, null);
                    llSliderBackground.AddView(backgroundView);
                }
            }
        }

        public string Title { get { return buttonSlider.Text; } set { FontHelper.SetStyle(activity, buttonSlider, value); } }

        /// <summary>
        /// Read once in the constructor for the background view, and again each time the show
        /// animation ends for the button frame, so a later change affects only the button frame.
        /// </summary>
        public Color SliderBackgroundColor { get; set; }

        /// <summary>
        /// The distance the panel travels is root height minus slider height. It is worked out on
        /// the first animation and then cached, so later layout changes are not picked up. Example:
        /// a 1600 px root and a 1200 px slider give 400 px.
        /// </summary>
        private int AnimationHeight
        {
            get
            {
                if (!this.animationHeight.HasValue)
                    this.animationHeight = llRoot.Height - llSlider.Height;
                return this.animationHeight.Value;
            }
        }

        public AnimatedVerticalSlider(BaseActivity activity, int animationSlideMilliseconds = 150)
        {
            this.activity = activity;
            this.animationSlideMilliseconds = animationSlideMilliseconds;
            SliderBackgroundColor = new Color(ContextCompat.GetColor(activity, Resource.Color.color_primary_75b));

            llRoot = activity.FindViewById<LinearLayout>(Resource.Id.ll_root);
            llSlider = activity.FindViewById<LinearLayout>(Resource.Id.ll_slider);
            flSliderButton = activity.FindViewById<FrameLayout>(Resource.Id.fl_slider_button);
            ivSliderArrow = activity.FindViewById<ImageView>(Resource.Id.iv_slider_arrow);

            llSliderBackground = activity.FindViewById<LinearLayout>(Resource.Id.ll_slider_background);
            llSliderBackground.SetBackgroundColor(SliderBackgroundColor);
            // An empty handler makes the view clickable, so taps on it are consumed instead of
            // reaching views beneath; the content frame below gets the same treatment.
            llSliderBackground.Click += (s, e) => { };
            spaceSlider = activity.FindViewById<Space>(Resource.Id.space_slider);

            flSliderContent = activity.FindViewById<FrameLayout>(Resource.Id.fl_slider_content);
            flSliderContent.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            flSliderContent.Click += (s, e) => { };

            buttonSlider = activity.FindViewById<ButtonSingleClick>(Resource.Id.button_slider);
            buttonSlider.Click += (s, e) =>
            {
                OnSlide?.Invoke(this, null);
                AnimateVerticalSlider();
            };
        }

        private void AnimateVerticalSlider()
        {
            if (flSliderContent.Visibility == ViewStates.Visible)
                HidePopup();
            else
                ShowPopup();
        }

        /// <summary>
        /// Can be called from outside; does nothing if the content is already hidden.
        /// </summary>
        public void HidePopup()
        {
            if (flSliderContent.Visibility == ViewStates.Visible)
            {
                var height = activity.Resources.GetDimension(Resource.Dimension.popup_button_height);

                // Moves down from the layout position by AnimationHeight. With FillAfter false the
                // views snap back when it ends, so the end handler swaps in the space and keeps
                // the content gone.
                var animation = new TranslateAnimation(0, 0, 0, AnimationHeight)
                {
                    Duration = animationSlideMilliseconds,
                    FillAfter = false
                };
                animation.AnimationEnd += (s, e) =>
                {
                    ivSliderArrow.SetImageResource(Resource.Drawable.ic_slider_up_arrow);
                    flSliderContent.Visibility = ViewStates.Gone;
                    spaceSlider.Visibility = ViewStates.Visible;
                };
                animation.AnimationStart += (s, e) =>
                {
                    llSliderBackground.Visibility = ViewStates.Invisible;
                    flSliderButton.SetBackgroundColor(ColorHelper.ClearHex00FFFFFF);
                    // The content is hidden as soon as the animation starts, so only the button
                    // frame is seen sliding down.
                    flSliderContent.Visibility = ViewStates.Gone;
                };

                flSliderButton.StartAnimation(animation);
                flSliderContent.StartAnimation(animation);
            }
        }


        private void ShowPopup()
        {
            if (flSliderContent.Visibility != ViewStates.Visible)
            {
                // Starts AnimationHeight below the final place and rises to it. The content is
                // made visible at the start so it is seen sliding in with the button.
                var animation = new TranslateAnimation(0, 0, AnimationHeight, 0)
                {
                    Duration = animationSlideMilliseconds,
                    FillAfter = false
                };
                animation.AnimationEnd += (s, e) =>
                {
                    ivSliderArrow.SetImageResource(Resource.Drawable.ic_slider_down_arrow);
                    llSliderBackground.Visibility = ViewStates.Visible;
                    spaceSlider.Visibility = ViewStates.Gone;
                    flSliderContent.Visibility = ViewStates.Visible;
                    flSliderButton.SetBackgroundColor(this.SliderBackgroundColor);
                };
                animation.AnimationStart += (s, e) => { flSliderContent.Visibility = (ViewStates.Visible); };

                flSliderContent.StartAnimation(animation);
                flSliderButton.StartAnimation(animation);
            }
        }
    }
}
