/*
 * Exposes a fixed palette of named Android colours as static properties, each resolving one colour
 * resource id from the generated Resource.Color class through ResourcesHelper.GetColor and the
 * application context. The regions group the ids by hue, with a set of order-confirmation tints
 * near the end. A few short-named properties forward to hex-labelled ones, and GetColorSelector
 * lets callers resolve any other resource id the same way. No state is shared beyond the
 * application context that every getter reads.
 */
using _Microsoft.Android.Resource.Designer;
using Android.Graphics;
using SelveTor.Droid.HelperGeneral;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// Every colour is read from the app's colour resources through the application context on each
    /// access, so nothing is cached and a change in the resource file shows up without touching
    /// this class. The hex in each name is only a label and is not checked against the resource
    /// value.
    /// </summary>
    public static class ColorHelper
    {
        #region Shades of White
        /// <summary>
        /// Alpha is 00, so this white is fully transparent.
        /// </summary>
        public static Color ClearHex00FFFFFF => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.ClearHex00FFFFFF);
        /// <summary>
        /// WhiteHexFFFFFF is also what the White alias further down returns, so editing this
        /// resource changes both names. Each Resource.Color id here is a generated constant, so a
        /// property naming a resource that no longer exists fails to compile rather than failing at
        /// run time.
        /// </summary>
        public static Color WhiteHexFFFFFF => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.WhiteHexFFFFFF);
        /// <summary>
        /// OffWhiteHexF7F7F7 and AlmostWhiteHexFFFAFA are separate resources, so a caller picks
        /// between near-whites by name alone.
        /// </summary>
        public static Color OffWhiteHexF7F7F7 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.OffWhiteHexF7F7F7);
        public static Color AlmostWhiteHexFFFAFA => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.AlmostWhiteHexFFFAFA);
        #endregion

        #region Shades of Black
        /// <summary>
        /// Two blacks with separate resource ids: 2A2A2D is labelled as a softer near-black and
        /// 000000 as pure black, so swapping one for the other changes contrast wherever it is
        /// used.
        /// </summary>
        public static Color BlackHex2A2A2D => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.BlackHex2A2A2D);
        public static Color BlackHex000000 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.BlackHex000000);
        #endregion

        #region Shades of Grey
        /// <summary>
        /// Going by the hex labels, the first four greys run from lightest to darkest: F1F1F1,
        /// DCDCDE, 9C9C9C, 6C6C6C.
        /// </summary>
        public static Color LightestGreyHexF1F1F1 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightestGreyHexF1F1F1);
        public static Color LightGreyHexDCDCDE => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightGreyHexDCDCDE);
        public static Color MidGreyHex9C9C9C => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.MidGreyHex9C9C9C);
        /// <summary>
        /// DarkGreyHex6C6C6C backs the DarkGrey alias, so the two names always resolve to the same
        /// resource.
        /// </summary>
        public static Color DarkGreyHex6C6C6C => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DarkGreyHex6C6C6C);
        /// <summary>
        /// The leading 40 is the alpha byte, a partly transparent black used for inner shadows.
        /// </summary>
        public static Color InnerShadowHex40000000 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.InnerShadowHex40000000);
        /// <summary>
        /// The RM-prefixed greys are kept as their own set of resource ids, so changing one does
        /// not affect the plain greys above even where the labels are close, such as F0F0F0 here
        /// and F1F1F1 for LightestGreyHexF1F1F1.
        /// </summary>
        public static Color RMGreyHexF0F0F0 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHexF0F0F0);
        public static Color RMGreyHex333333 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHex333333);
        public static Color RMGreyHex404044 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHex404044);
        public static Color RMGreyHex4B4D50 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHex4B4D50);
        public static Color RMGreyHexDADADA => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHexDADADA);
        public static Color RMGreyHexD9DDDF => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGreyHexD9DDDF);
        /// <summary>
        /// PlaceholderHintGreyHexC1C6C8 is the resource behind the PlaceholderTextColor alias, so
        /// retargeting the alias means editing that property, not this one.
        /// </summary>
        public static Color PlaceholderHintGreyHexC1C6C8 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.PlaceholderHintGreyHexC1C6C8);
        public static Color RMDividerGreyHexC4C4C4 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMDividerGreyHexC4C4C4);
        public static Color SecondaryGreyHex8F9495 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.SecondaryGreyHex8F9495);
        public static Color GreyHex666666 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.GreyHex666666);
        /// <summary>
        /// This name leaves out the Hex infix that its neighbours use. The property and the
        /// resource id are spelled the same way, so renaming it means changing both.
        /// </summary>
        public static Color RMGrey9A9EA0 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RMGrey9A9EA0);
        #endregion

        #region Shades of Red
        /// <summary>
        /// Several reds share a LightRed or DarkRed prefix and differ only in their hex suffix,
        /// such as LightRedHexE14D55 and LightRedHexE53539. Only the full name selects the right
        /// resource.
        /// </summary>
        public static Color BrightRedHexE63338 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.BrightRedHexE63338);
        public static Color LightRedHexE14D55 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightRedHexE14D55);
        public static Color LightRedHexE9797F => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightRedHexE9797F);
        public static Color LightRedHexE53539 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightRedHexE53539);
        public static Color RedHexD40918 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RedHexD40918);
        public static Color WarmRedHexB70D12 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.WarmRedHexB70D12);
        public static Color DarkRedHex6D1015 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DarkRedHex6D1015);
        public static Color DarkRedHexD31820 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DarkRedHexD31820);
        public static Color DarkRedHexB21A21 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DarkRedHexB21A21);
        public static Color DarkRedHexB50F13 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DarkRedHexB50F13);
        /// <summary>
        /// RedButtonHexDA202A is a distinct resource from the other reds, so restyling the button
        /// red leaves BrightRed and the LightRed and DarkRed shades unchanged.
        /// </summary>
        public static Color RedButtonHexDA202A => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.RedButtonHexDA202A);
        #endregion

        #region Shades of Green
        /// <summary>
        /// Each green maps to its own resource, including the GoGreen pair 62A531 and 008A00, so
        /// neither one is derived from the other.
        /// </summary>
        public static Color GreenHex47831E => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.GreenHex47831E);
        public static Color LightGreenHex34C759 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightGreenHex34C759);
        public static Color GoGreenHex62A531 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.GoGreenHex62A531);
        public static Color GoGreenContrastHex008A00 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.GoGreenContrastHex008A00);
        public static Color DeepGreenHex088578 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DeepGreenHex088578);
        #endregion

        #region Shades of Blue
        /// <summary>
        /// Going by the labels, PositiveBluePressedHex28B2EB is PositiveBlueHex0892CB with 0x20
        /// added to each channel: 0x08 becomes 0x28, 0x92 becomes 0xB2 and 0xCB becomes 0xEB.
        /// Nothing here computes that relation, though. Both are read from their own resources, so
        /// keeping them in step is up to the resource file.
        /// </summary>
        public static Color LightPositiveBlueHexEAF3FA => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightPositiveBlueHexEAF3FA);
        public static Color PositiveBlueHex0892CB => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.PositiveBlueHex0892CB);
        public static Color PositiveBluePressedHex28B2EB => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.PositiveBluePressedHex28B2EB);
        #endregion

        #region Shades of Orange
        /// <summary>
        /// Only one orange and one pink exist outside the tint region. The tint region's
        /// TintOrangeHexFFBD80 and PaleOrangeHexFCEAD4 are separate resources.
        /// </summary>
        public static Color OrangeHexF19A3E => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.OrangeHexF19A3E);
        #endregion

        #region Shades of Yellow
        /// <summary>
        /// LightYellowHexFFF8D3 and YellowHexFDDA24 are independent resources, with no lighter
        /// variant computed from the base yellow.
        /// </summary>
        public static Color LightYellowHexFFF8D3 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.LightYellowHexFFF8D3);
        public static Color YellowHexFDDA24 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.YellowHexFDDA24);
        #endregion

        #region Shades of Pink
        /// <summary>
        /// PinkHexF4AEBA is unrelated to the tint-region pinks F9CFD6 and D87889, so changing it
        /// leaves those untouched.
        /// </summary>
        public static Color PinkHexF4AEBA => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.PinkHexF4AEBA);
        #endregion

        #region Tint Colors used in Order Confirmation
        /// <summary>
        /// The order-confirmation tints are read the same way as the rest of the palette. Grouping
        /// them here affects only how the source is organised, not how they resolve.
        /// </summary>
        public static Color TintYellowHexFEEB87 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintYellowHexFEEB87);
        public static Color TintOrangeHexFFBD80 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintOrangeHexFFBD80);
        /// <summary>
        /// TintGreenHexB2DCB2 has a partly transparent twin, TintGreen50Hex80B2DCB2, further down.
        /// Because the two are separate resources, editing one leaves the other unchanged.
        /// </summary>
        public static Color TintGreenHexB2DCB2 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintGreenHexB2DCB2);
        public static Color TintRedHexF8E7E7 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintRedHexF8E7E7);
        public static Color TintBlueHex72C1E1 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintBlueHex72C1E1);
        public static Color TintPinkHexF9CFD6 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintPinkHexF9CFD6);
        public static Color TintDarkPinkHexD87889 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintDarkPinkHexD87889);
        /// <summary>
        /// PaleOrangeHexFCEAD4 sits in the tint region without the Tint prefix, so searching for
        /// that prefix alone misses it.
        /// </summary>
        public static Color PaleOrangeHexFCEAD4 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.PaleOrangeHexFCEAD4);
        #endregion

        /// <summary>
        /// The leading 80 is the alpha byte, so this black is drawn at about half opacity.
        /// </summary>
        public static Color Black80Hex80000000 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.Black80Hex80000000);
        /// <summary>
        /// The leading 60 is the alpha byte over a near-black 111111.
        /// </summary>
        public static Color DimBackground60Hex60111111 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.DimBackground60Hex60111111);
        /// <summary>
        /// AA is the alpha byte, giving a mostly opaque black over the camera view.
        /// </summary>
        public static Color CameraOverlayAA_HexAA000000 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.CameraOverlayAA_HexAA000000);
        /// <summary>
        /// AnchorBlueHex40C0E7 and GreyPressedHex F5F5F5 sit outside the hue regions but resolve in
        /// the same way as every other property.
        /// </summary>
        public static Color AnchorBlueHex40C0E7 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.AnchorBlueHex40C0E7);
        public static Color GreyPressedHexF5F5F5 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.GreyPressedHexF5F5F5);

        /// <summary>
        /// Alias of PlaceholderHintGreyHexC1C6C8, so both always resolve to the same resource.
        /// </summary>
        public static Color PlaceholderTextColor => PlaceholderHintGreyHexC1C6C8;
        /// <summary>
        /// Aliases of DarkGreyHex6C6C6C and WhiteHexFFFFFF under their short names.
        /// </summary>
        public static Color DarkGrey => DarkGreyHex6C6C6C;
        /// <summary>
        /// Calling White goes through WhiteHexFFFFFF, so it still makes one resource lookup per
        /// access and adds no second one.
        /// </summary>
        public static Color White => WhiteHexFFFFFF;
        /// <summary>
        /// Same green as TintGreenHexB2DCB2 but with an 80 alpha byte, about half opacity.
        /// </summary>
        public static Color TintGreen50Hex80B2DCB2 => ResourcesHelper.GetColor(Android.App.Application.Context, Resource.Color.TintGreen50Hex80B2DCB2);

        /// <summary>
        /// Used for Resources selectors
        /// To ensure its being used dynamically
        /// </summary>
        /// <param name="selectorId"></param>
        /// <returns></returns>
        public static Color GetColorSelector(int selectorId)
        {
            // Takes any colour or selector resource id and resolves it against the application
            // context at call time.
            return ResourcesHelper.GetColor(Android.App.Application.Context, selectorId);
        }
    }
}
