/*
 * Builds a PostOffice from one HTML node by running each build step in order and assigning the
 * extracted string through ScraperObject's name indexer. A step naming a property the class lacks
 * is ignored, and a later step for the same property overwrites an earlier one.
 */
using System.Collections.Generic;
using HtmlAgilityPack;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public class PostOffice : ScraperObject
    {
        public string PostOfficeId { get;  internal set; }

        public string Name { get;  internal set; }

        public string Distance { get;  internal set; }

        public string Address { get; internal set; }

        public PostOffice(HtmlNode source, IEnumerable<ObjectBuildStep> buildSteps)
        {
            foreach (var step in buildSteps)
            {
                this[step.PropertyName] = NodeValue( source.SelectSingleNode(step.Path), step.ValueFrom );
            }
        }

    }

}
