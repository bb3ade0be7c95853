/*
 * Image part of an advert card: downloaded bytes keyed by id, or with IsLocalResource set, a named
 * bundled resource, plus gradient settings.
 */
using Library.SelveTor.Portable.Models.WebService.AppConfig;

namespace Library.SelveTor.Shared.Adverts
{
    public class AdvertImage
    {
        public string id { get; set; }
        public byte[] Content { get; set; }
        public string Name { get; set; }
        public bool IsLocalResource { get; set; }
        public string GradientColor { get; set; }
        public GradientPosition? GradientPosition { get; set; }
    }
}
