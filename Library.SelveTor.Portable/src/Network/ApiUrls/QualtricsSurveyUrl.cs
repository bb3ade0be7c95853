/*
 * Returns one fixed survey form address held in a constant, with no inputs or state.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class QualtricsSurveyUrl
    {

        private const string qualtricsSurveyUrl = "https://survey.example/jfe/form/SV_SURVEY_ID";

        public static string GetQualtricsSurveyUrl()
        {
            return qualtricsSurveyUrl;
        }
    }
}
