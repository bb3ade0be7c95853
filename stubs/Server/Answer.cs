// Part of the stand-in for the app's remote services: how answers are written and bodies read.
using System.Text;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace SelveTor.Server
{
    /// <summary>
    /// Writes the app's models as JSON with the reader that the app's request class uses: the app's JsonHelper, or
    /// Newtonsoft.Json where the class calls JsonConvert.
    /// </summary>
    public static class Answer
    {
        public static IResult Json(object model, int status = StatusCodes.Status200OK)
        {
            return Results.Text(JsonHelper.Serialize(model), "application/json", Encoding.UTF8, status);
        }

        public static IResult Newtonsoft(object model, int status = StatusCodes.Status200OK)
        {
            return Results.Text(global::Newtonsoft.Json.JsonConvert.SerializeObject(model), "application/json", Encoding.UTF8, status);
        }

        /// <summary>The error body that HttpClientWrapper reads: its first error's code and description.</summary>
        public static IResult Error(int status, string code, string description)
        {
            var error = new ApiErrorModel
            {
                HttpCode = status.ToString(),
                HttpMessage = ReasonPhrases.GetReasonPhrase(status),
                Errors = { new Error { Code = code, Description = description } }
            };
            return Json(error, status);
        }

        /// <summary>
        /// The route of one of the app's addresses: its path alone (every host comes to this server), unescaped, so
        /// that a {parameter} put in the address stands as the route's.
        /// </summary>
        public static string PathOf(string url) => Uri.UnescapeDataString(new Uri(url).AbsolutePath);

        /// <summary>The request's body read by the app's JSON reader as T; default when it is empty or unreadable.</summary>
        public static async Task<T> Body<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body, Encoding.UTF8);
            return JsonHelper.Deserialize<T>(await reader.ReadToEndAsync());
        }
    }
}
