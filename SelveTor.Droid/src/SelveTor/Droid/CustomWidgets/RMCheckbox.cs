/*
 * Reads two custom XML attributes when the checkbox is inflated, then, in an action posted to the
 * view, applies a size scale and a tint colour list picked by those values and strips the
 * foreground, background and state list animator.
 */
using Android.Animation;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Google.Android.Material.CheckBox;
using SelveTor.Droid.HelperGeneral;
using static _Microsoft.Android.Resource.Designer.ResourceConstant;

namespace SelveTor.Droid.CustomWidgets
{
    public class RMCheckbox : MaterialCheckBox
    {
        public RMCheckbox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public RMCheckbox(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        /// <summary>
        /// Both constructors route here. An attribute left out of the XML reads as 0, which gives
        /// the 1x scale and the standard tint.
        /// </summary>
        private void Initialize(Context context, IAttributeSet attrs)
        {
            var typedArray = context.ObtainStyledAttributes(attrs, Styleable.RMCheckbox);
            var scale = typedArray.GetInt(Styleable.RMCheckbox_scale, 0);
            var borderStyle = typedArray.GetInt(Styleable.RMCheckbox_checkboxBorderStyle, 0);
            // The typed array is recycled before Post, so the deferred action only uses the two
            // ints already copied out.
            typedArray.Recycle();

            // A value with no matching case leaves that property untouched, so a scale of 3 keeps
            // the view's current scale. Scale 1 gives 1.2x on both axes.
            Post(() =>
            {
                switch (scale)
                {
                    case 0:
                        ScaleX = 1f;
                        ScaleY = 1f;
                        break;
                    case 1:
                        ScaleX = 1.2f;
                        ScaleY = 1.2f;
                        break;
                    case 2:
                        ScaleX = 1.5f;
                        ScaleY = 1.5f;
                        break;
                }

                switch (borderStyle)
                {
                    case 0:
                        ButtonTintList = ResourcesHelper.GetColorStateList(context, Resource.Color.checkbox_state_colors);
                        break;
                    case 1:
                        ButtonTintList = ResourcesHelper.GetColorStateList(context, Resource.Color.checkbox_state_colors_on_grey_bg);
                        break;
                }

                // With these cleared, no ripple, background fill or press-time elevation animation
                // is drawn around the box.
                Foreground = null;
                Background = null;
                StateListAnimator = null;
            });
        }
    }
}
