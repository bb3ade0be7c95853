using System.IO;
using Library.SelveTor.Portable.SiteScraper.Models;

namespace Library.SelveTor.Portable.SiteScraper.Builder.Interfaces
{
    /// <summary>
    /// A non-null stream supplies test page content instead of a live fetch.
    /// </summary>
    public interface IPageScraper<T>
    {
        T GetPage(string page, Stream scraperTestStream);

        T GetAttributeValues(string page, Stream scraperTestStream);

        T ScrapePage();

        void ScrapeStep(ScraperStep step);
    }
}
