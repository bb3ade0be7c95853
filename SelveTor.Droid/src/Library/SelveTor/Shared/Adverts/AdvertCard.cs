/*
 * Carries one advert as handed to the screen that shows it. AdvertCardManager.GetAdverts builds it
 * from a stored advert and its cached image.
 */
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using System;

namespace Library.SelveTor.Shared.Adverts
{
    public class AdvertCard
    {
        public string Description { get; set; }
        public AdvertImage Image { get; set; }
        public AdvertContentAlignment TextAlignment { get; set; }
        public AdvertContentAlignment ButtonAlignment { get; set; }
        public AdvertContentAlignment? LogoAlignment { get; set; }
        public string ButtonText { get; set; }
        public AdvertType AdvertType { get; set; }
        public JourneyType? JourneyType { get; set; }
        public string ImageId { get; set; }
        public bool IsOnline { get; set; }
        /// <summary>
        /// GetAdverts does not fill this, so cards from it carry a null Action.
        /// </summary>
        public Action Action { get; set; }
        public int Position { get; set; }
        public string Link { get; set; }
        public string ForegroundColor { get; set; }
    }
}
