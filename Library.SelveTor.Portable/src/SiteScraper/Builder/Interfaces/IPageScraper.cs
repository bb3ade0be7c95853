using System.IO;
using Library.SelveTor.Portable.SiteScraper.Models;

namespace Library.SelveTor.Portable.SiteScraper.Builder.Interfaces
{
    /// <summary>
    /// The stream holds the scraping rules (a JSON list of pages); the page itself is fetched live.
    /// </summary>
    public interface IPageScraper<T>
    {
        T GetPage(string page, Stream scraperTestStream);

        T GetAttributeValues(string page, Stream scraperTestStream);

        T ScrapePage();

        void ScrapeStep(ScraperStep step);
    }
}
