/*
 * Material button whose layout, colors, text and icon all come from a ServiceMessageButtonConfig
 * given at construction. Its only constructor stores the config and calls InitConfig once.
 * InitConfig sets the layout parameters, then font and text, then colors by render type (filled,
 * outlined or underlined link), and finally adds a leading external-link icon when the config has
 * a URL. NumOfAttachedClickEvents is public and is not read or changed here.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServiceMessages;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;

namespace SelveTor.Droid.CustomWidgets
{
    public class ServiceMessageButton : Google.Android.Material.Button.MaterialButton
    {
        private readonly Context context;
        /// <summary>
        /// Must not be null, because InitConfig reads it during construction.
        /// </summary>
        public readonly ServiceMessageButtonConfig ButtonConfig;
        public int NumOfAttachedClickEvents = 0;

        public ServiceMessageButton(Context context, IAttributeSet attrs, int defStyleAttr, ServiceMessageButtonConfig buttonConfig) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            ButtonConfig = buttonConfig;
            
            InitConfig();
        }

        private void InitConfig()
        {
            SetAllCaps(false);
            // Clearing the state list animator removes the Material press elevation animation.
            StateListAnimator = null;
            Gravity = Android.Views.GravityFlags.Center;

            // Underlined links get wrap-content height and a small top margin, and the other types
            // get a fixed height and a larger margin. Math.Ceiling rounds fractional pixel sizes
            // up, so 10.5 becomes 11.
            if (ButtonConfig.RenderTypeId == ServiceMessageRenderType.LinkUnderlined)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
                {
                    TopMargin = (int)Math.Ceiling(ResourcesHelper.GetDimension(context, Resource.Dimension.rm_margin_bottom_xsmall_regular))
                };
            }
            else
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
                {
                    Height = (int)Math.Ceiling(ResourcesHelper.GetDimension(context, Resource.Dimension.rm_button_service_message_height)),
                    TopMargin = (int)Math.Ceiling(ResourcesHelper.GetDimension(context, Resource.Dimension.rm_margin_bottom_large_small))
                };
            }

            // A render type with no case below keeps this font styling and the default Material
            // background.
            FontHelper.SetStyle(context, this, string.Empty, FontSizeType.Standard, FontFaceType.Bold, Android.Graphics.Color.Black);
            Text = ButtonConfig.Text;
            switch (ButtonConfig.RenderTypeId)
            {
                case ServiceMessageRenderType.LinkFilled:
                    SetTextColor(ResourcesHelper.GetColorStateList(context, Resource.Color.selector_white_key_red));
                    BackgroundTintList = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_red_background_service_msg);
                    StrokeColor = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_red_background_service_msg);
                    CornerRadius = (int)Math.Ceiling(ResourcesHelper.GetDimension(context, Resource.Dimension.rm_corner_radius_medium_regular));
                    RippleColor = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_red_background_service_msg);
                    break;
                case ServiceMessageRenderType.LinkOutlined:
                    SetTextColor(ResourcesHelper.GetColorStateList(context, Resource.Color.selector_red_white_key));
                    BackgroundTintList = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_white_service_msg);
                    StrokeColor = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_red_border_service_msg);
                    // Stroke width is in pixels, so the border does not scale with screen density.
                    StrokeWidth = 4;
                    CornerRadius = (int)Math.Ceiling(ResourcesHelper.GetDimension(context, Resource.Dimension.rm_corner_radius_medium_regular));
                    RippleColor = ResourcesHelper.GetColorStateList(context, Resource.Color.selector_white_service_msg);
                    break;
                case ServiceMessageRenderType.LinkUnderlined:
                    SetTextColor(ResourcesHelper.GetColorStateList(context, Resource.Color.selector_blue_key_blue));
                    // The null-conditional skips tinting when the button has no background
                    // drawable.
                    Background?.SetTint(ColorHelper.ClearHex00FFFFFF.ToArgb());
                    // This assignment replaces all paint flags, not just adds one, so only the
                    // underline flag remains set.
                    PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
                    break;
            }

            // The icon appears only when the URL is non-empty, whatever the render type.
            if (!string.IsNullOrEmpty(ButtonConfig.Url))
            {
                SetIconResource(Resource.Drawable.icon_external_link_service_msg);
                IconGravity = Google.Android.Material.Button.MaterialButton.IconGravityTextStart;
                // Only LinkOutlined gets selector_icon_red_white_key; LinkFilled and every other
                // type, LinkUnderlined included, get selector_icon_white_key_red.
                IconTint = ButtonConfig.RenderTypeId == ServiceMessageRenderType.LinkFilled ? ResourcesHelper.GetColorStateList(context, Resource.Color.selector_icon_white_key_red) : ButtonConfig.RenderTypeId == ServiceMessageRenderType.LinkOutlined ? ResourcesHelper.GetColorStateList(context, Resource.Color.selector_icon_red_white_key) : ResourcesHelper.GetColorStateList(context, Resource.Color.selector_icon_white_key_red);
            }
        }
    }
}
