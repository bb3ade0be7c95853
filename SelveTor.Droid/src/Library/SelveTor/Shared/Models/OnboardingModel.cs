/*
 * Plain data holder for one onboarding page: its title, message texts, view type, image resource
 * ids and text and background colours.
 */
using Library.SelveTor.Portable.Torvarel;
using Android.Graphics;

namespace Library.SelveTor.Shared.Models
{
    public class OnboardingModel
    {
        public string Title;
        public string Message;
        public string Message2;
        public string BoldMessage;
        public TorvarelViewType TorvarelType;
        public int Image;
        public int ImageLarge;
        public Color TextColor;
        public Color BackgroundColor;
    }
}
