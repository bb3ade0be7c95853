/*
 * Scrapes pages described by a JSON configuration. GetPage picks one ScraperPage by name from a
 * stream and loads its first step's URL into Doc. ScrapePage then runs every step in order: each
 * step may reload Doc, then reads select options, named input values, a regex match and PostOffice
 * objects into the public collections. Load and the two error checks work on whatever Doc holds,
 * so GetPage must run first to create it. This class never clears the result collections, so they
 * grow across steps and across repeated ScrapePage calls on one instance.
 */
using HtmlAgilityPack;
using Library.SelveTor.Portable.SiteScraper.Builder.Interfaces;
using Library.SelveTor.Portable.SiteScraper.Models;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Library.SelveTor.Portable.SiteScraper.Builder
{
    /// <summary>
    /// Scrape the contents of a given page
    /// </summary>
    public class PageScraper : IPageScraper<PageScraper>
    {
        /// <summary>
        /// The current page. LoadPage replaces it in GetPage and in each step that has a URL, and
        /// Load refills it in place.
        /// </summary>
        public HtmlDocument Doc;
        /// <summary>
        /// One HtmlWeb is shared by all fetches. GetPage turns its cache off and sets a fixed user
        /// agent, and those settings stay in force for later step fetches.
        /// </summary>
        private readonly HtmlWeb Scrapper = new HtmlWeb();

        public string FormId;
        /// <summary>
        /// Holds the last Pattern match, or an empty string when that pattern found nothing.
        /// </summary>
        public string CustomerReferenceNumber;

        /// <summary>
        /// Starts empty, so Steps is unset until GetAttributeValues replaces this with a configured
        /// page.
        /// </summary>
        public ScraperPage Model = new ScraperPage();
        /// <summary>
        /// Options of each select other than the two date selects, keyed by element name, then by
        /// option text, each mapping to the option's ValueFrom attribute.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> OptionList = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Option text to value for the select whose id is edit-key-date-received.
        /// </summary>
        public Dictionary<string, string> DateList = new Dictionary<string, string>();
        /// <summary>
        /// Option text to value for the select whose id is edit-try-again-preferred-date.
        /// </summary>
        public Dictionary<string, string> RetryDateList = new Dictionary<string, string>();

        /// <summary>
        /// Input values keyed by element name; a later step overwrites an earlier value.
        /// </summary>
        public Dictionary<string, string> ScrappedData = new Dictionary<string, string>();
        /// <summary>
        /// Objects built by AddScraperObject, grouped by object name.
        /// </summary>
        public Dictionary<string, List<ScraperObject>> ScrappedObjects = new Dictionary<string, List<ScraperObject>>();

        /// <summary>
        /// page is a name matched against PageName, not a URL. Steps must hold at least one step,
        /// or Steps[0] fails. ScrapeStep loads the first step's URL again when ScrapePage reaches
        /// that step.
        /// </summary>
        public PageScraper GetPage(string page, Stream scraperTestStream)
        {
            // These are set before the first fetch, so every fetch by this instance bypasses the
            // cache and sends this agent.
            Scrapper.UsingCache = false;
            Scrapper.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/41.0.2228.0 Safari/537.36";

            GetAttributeValues(page, scraperTestStream);

            var url = Model.Steps[0].Url;
            Doc = LoadPage(url);
            return this;
        }

        /// <summary>
        /// HtmlWeb fetches with its own HTTP stack, so when BaseUrl names a server that answers for
        /// every host of the app, the page is fetched from it with the url's path and query, as the
        /// app's HTTP clients do.
        /// </summary>
        private HtmlDocument LoadPage(string url)
        {
            // A null server URL leaves url unchanged.
            var serverUrl = Library.SelveTor.Portable.Network.ApiUrls.BaseUrl.GetServerUrl();
            if (serverUrl != null)
            {
                var server = new Uri(serverUrl);
                // url must be absolute for UriBuilder. Example: a url with path /p and query q=1,
                // and a server with scheme http, host h and port 8080, gives scheme http, host h,
                // port 8080, and keeps /p?q=1.
                url = new UriBuilder(url) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri.ToString();
            }

            return Scrapper.Load(url);
        }

        /// <summary>
        /// Reads the whole stream, deserializes it as a JSON array of ScraperPage, and keeps the
        /// first page whose PageName equals pageName exactly. No match makes First throw
        /// InvalidOperationException. Disposing the StreamReader also closes scraperTestStream.
        /// </summary>
        public PageScraper GetAttributeValues(String pageName, Stream scraperTestStream)
        {
            string result;

            using (StreamReader sr = new StreamReader(scraperTestStream))
            {
                result = sr.ReadToEnd();
                Model = JsonConvert.DeserializeObject<List<ScraperPage>>(result).First(x => x.PageName == pageName);
            }

            return this;
        }

        public PageScraper ScrapePage()
        {
            // Steps run in array order, and each step works on the Doc left by the one before
            // unless it has its own Url.
            Model.Steps.ToList().ForEach(ScrapeStep);

            return this;
        }

        /// <summary>
        /// Replaces Doc's content with the given markup. Doc must already exist, which GetPage
        /// ensures.
        /// </summary>
        public PageScraper Load(string html)
        {
            Doc.LoadHtml(html);

            return this;
        }

        public PageScraper Load(string response, ScraperStep step)
        {
            if (step.IsSourceJson)
            {
                // The response must be a JSON array. The first element whose JsonSourceName field
                // is present and non-empty supplies the HTML, and no such element makes First
                // throw. Example: for [{"a":""},{"a":"<p>x</p>"}] with JsonSourceName a, the first
                // element is skipped and <p>x</p> is loaded.
                Doc.LoadHtml(JArray
                    .Parse(response)
                    .Children()
                    .First(x => x[step.JsonSourceName] != null && x[step.JsonSourceName]
                        .Value<string>() != string.Empty)[step.JsonSourceName]
                    .Value<string>());
            }
            else
            {
                this.Load(response);
            }

            return this;
        }

        public bool CheckNeighbourValidAddress()
        {
            // contains() is a substring test, so any class attribute containing form-error-header
            // counts. SelectNodes returns null when nothing matches, which yields true.
            HtmlNodeCollection errorNode = Doc.DocumentNode.SelectNodes("//*[contains(@class,'form-error-header')]");

            if (errorNode?.Count > 0)
            {
                return false;
            }
                return true;
        }

        public string CheckForPostErrors()
        {
            string errorMessage = string.Empty;
            HtmlNodeCollection errorNode = Doc.DocumentNode.SelectNodes("//*[contains(@class,'form-error-header')]");

            if (errorNode?.Count > 0)
            {
                // NextSibling may be a whitespace text node, whose text is then the message
                // returned.
                HtmlNode errorTextNode = errorNode[0].NextSibling;
                errorMessage = errorTextNode.InnerText;
            }

            return errorMessage;
        }

        /// <summary>
        /// Elements are handled first, then objects. A step with no element list returns early and
        /// skips its objects as well.
        /// </summary>
        public void ScrapeStep(ScraperStep step)
        {
            if (!string.IsNullOrWhiteSpace(step.Url))
            {
                Doc = LoadPage(step.Url);
            }

            

            if (step.ScraperElements == null) return;

            foreach (ScraperElementModel scrapableElement in step.ScraperElements)
            {
                // ElementIsId chooses the select or input branch. Otherwise only a Pattern is
                // used, and an element with neither does nothing.
                if (scrapableElement.ElementIsId)
                {
                    if (scrapableElement.IsDateList)
                    {
                        // SelectNodes returns null when nothing matches, so an empty set is used
                        // instead; matched nodes without an id attribute are skipped.
                        var options = (Doc.DocumentNode.SelectNodes("//" + scrapableElement.ElementType) ?? Enumerable.Empty<HtmlNode>())
                            .Where(x => x.Attributes["id"]?.Value == scrapableElement.ElementName);

                        if (scrapableElement.Relations != null)
                        {
                            // Each relation path is an XPath evaluated from the candidate element,
                            // and the candidate stays only if every path finds a node.
                            options = options.Where(x => scrapableElement.Relations.All(y => x.SelectSingleNode(y.Path) != null));
                        }

                        var dropdown = options.FirstOrDefault();

                        if (dropdown == null)
                        {
                            continue;
                        }

                        // These two ids route into the date dictionaries; any other id gets its
                        // own entry in OptionList.
                        if (scrapableElement.ElementName == "edit-key-date-received")
                        {
                            // Only direct option children are read, so options inside an optgroup
                            // are not collected. A repeated option text makes Add throw
                            // ArgumentException.
                            foreach (HtmlNode child in dropdown.ChildNodes)
                            {
                                if (child.Name == "option")
                                {
                                    DateList.Add(child.InnerText, child.Attributes[scrapableElement.ValueFrom].Value);
                                }
                            }
                        }
                        else if ( scrapableElement.ElementName == "edit-try-again-preferred-date")
                        {
                            foreach (HtmlNode child in dropdown.ChildNodes)
                            {
                                if (child.Name == "option")
                                {
                                    RetryDateList.Add(child.InnerText, child.Attributes[scrapableElement.ValueFrom].Value);
                                }
                            }
                        }
                        else
                        {
                            var optionList = new Dictionary<string, string>();

                            foreach (HtmlNode child in dropdown.ChildNodes)
                            {
                                if (child.Name == "option")
                                {
                                    optionList.Add(child.InnerText, child.Attributes[scrapableElement.ValueFrom].Value);
                                }
                            }

                            // Scraping the same element name twice, in another step or a repeated
                            // ScrapePage, makes this Add throw ArgumentException.
                            OptionList.Add(scrapableElement.ElementName, optionList);
                        }
                    }
                    else
                    {
                        // value only
                        var options = (Doc.DocumentNode.SelectNodes("//" + scrapableElement.ElementType + "[@value]") ?? Enumerable.Empty<HtmlNode>())
                            .Where(x => x.Attributes["name"]?.Value == scrapableElement.ElementName);

                        if (scrapableElement.Relations != null)
                        {
                            options = options.Where(x => scrapableElement.Relations.All(y => x.SelectSingleNode(y.Path) != null));

                        }

                        // Unlike the select branch, this one matches the name attribute and needs
                        // a value attribute. The first surviving candidate wins.
                        var option = options.FirstOrDefault();

                        if (option != null)
                        {
                            ScrappedData[scrapableElement.ElementName] = option.Attributes[scrapableElement.ValueFrom].Value;
                        }
                    }
                }
                else if (scrapableElement.Pattern != null)
                {
                    // Matched against the text of the whole document; with no match, Match.Value
                    // is an empty string.
                    CustomerReferenceNumber = scrapableElement.Pattern.Match(Doc.DocumentNode.InnerText).Value;
                }
            }
            if (step.ScraperObjects != null)
            {
                foreach (var objectModel in step.ScraperObjects)
                {
                    if (objectModel.IsList)
                    {
                        // SelectNodes returns null when nothing matches, so a list with no matches
                        // adds nothing.
                        var listNode = Doc.DocumentNode.SelectNodes(objectModel.Path);

                        if (listNode != null)
                        {
                            foreach (var node in listNode)
                            {
                                AddScraperObject(objectModel, node);
                            }
                        }
                    }
                    else
                    {
                        // A single object is built from the first node the path matches.
                        AddScraperObject(objectModel, Doc.DocumentNode.SelectSingleNode(objectModel.Path));
                    }
                }
            }

            
        }

        /// <summary>
        /// Builds only objects named PostOffice, and any other name is ignored. The list is created
        /// on first use, so each name gathers its objects across steps.
        /// </summary>
        private void AddScraperObject(ScraperObjectModel scraperObjectModel, HtmlNode node)
        {
            switch (scraperObjectModel.Name)
            {
                case "PostOffice":
                    if (!ScrappedObjects.ContainsKey(scraperObjectModel.Name))
                    {
                        ScrappedObjects[scraperObjectModel.Name] = new List<ScraperObject>();
                    }

                    ScrappedObjects[scraperObjectModel.Name].Add(new PostOffice(node, scraperObjectModel.ObjectBuildSteps));

                    break;
            }
        }
    }
}
