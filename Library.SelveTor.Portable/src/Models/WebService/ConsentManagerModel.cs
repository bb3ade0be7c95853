/*
 * Maps the consent manager's content to two pages. Each page has a title, a body, three action
 * labels and a list of consent categories, and can write itself back to JSON. Each category
 * carries an id, texts, whether it is optional, and accept and decline labels.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ConsentManagerModel
    {
        [JsonProperty("firstPage")]
        public Page FirstPage { get; set; }

        [JsonProperty("secondPage")]
        public Page SecondPage { get; set; }
    }

    public class Page
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("body")]
        public string Body { get; set; }

        [JsonProperty("actionOneLabel")]
        public string ActionOneLabel { get; set; }

        [JsonProperty("actionTwoLabel")]
        public string ActionTwoLabel { get; set; }

        [JsonProperty("actionThreeLabel")]
        public string ActionThreeLabel { get; set; }

        [JsonProperty("categories")]
        public IEnumerable<Category> Categories { get; set; }

        /// <summary>
        /// The page as JSON under the same names it is read with, so it can be handed to the
        /// screen that shows it.
        /// </summary>
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class Category
    {
        [JsonProperty("consentManagerCategoryId")]
        public int ConsentManagerCategoryId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("body")]
        public string Body { get; set; }

        [JsonProperty("isOptional")]
        public bool IsOptional { get; set; }

        [JsonProperty("optionAcceptLabel")]
        public string OptionAcceptLabel { get; set; }

        [JsonProperty("optionDeclineLabel")]
        public string OptionDeclineLabel { get; set; }

        /// <summary>
        /// Nullable, so a category can be unanswered as well as accepted or declined; with no
        /// JsonProperty it keeps its C# name in JSON.
        /// </summary>
        public bool? HasConsented { get; set; }
    }
}
