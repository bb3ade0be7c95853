/*
 * Holds one button parsed from a service message's button XML: label, render type, optional
 * journey, optional URL, don't-show-again flag and remind-me-later delay text.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;

namespace Library.SelveTor.Portable.Models.ServiceMessages
{
    public class ServiceMessageButtonConfig
    {
        public string Text { get; set; }
        public ServiceMessageRenderType RenderTypeId { get; set; }
        public JourneyType? JourneyTypeId { get; set; }
        public string Url { get; set; }
        public bool IsDontShowAgain { get; set; }
        public string RemindMeLaterDelay { get; set; }
    }
}
