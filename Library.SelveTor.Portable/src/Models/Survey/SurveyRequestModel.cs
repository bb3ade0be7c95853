using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.Survey
{
    /// <summary>
    /// The strings have no initialiser and serialise as null when not set. SurveyOptionId is 0
    /// unless assigned. PageName records the screen the user was on when leaving the survey.
    /// </summary>
    public class SurveyRequestModel
    {
        /// <summary>
        /// Gets or sets the platform.
        /// </summary>
        [JsonPropertyName("platform")]
        public string Platform { get; set; }

        /// <summary>
        /// Gets or sets the device screen size.
        /// </summary>
        [JsonPropertyName("deviceScreenSize")]
        public string DeviceScreenSize { get; set; }

        /// <summary>
        /// Gets or sets the app version.
        /// </summary>
        [JsonPropertyName("applicationVersion")]
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the screen of the user that left the survey.
        /// </summary>
        [JsonPropertyName("pageName")]
        public string PageName { get; set; }

        /// <summary>
        /// Gets or sets the survey option id.
        /// </summary>
        [JsonPropertyName("surveyOptionId")]
        public int SurveyOptionId { get; set; }

        /// <summary>
        /// Gets or sets the free text survey answer.
        /// </summary>
        [JsonPropertyName("freeTextAnswer")]
        public string FreeTextAnswer { get; set; }
    }
}
