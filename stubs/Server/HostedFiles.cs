// Part of the stand-in for the app's remote services: the files that the web site hosts for the app (the hosted app
// config, the terms of use and privacy notice pages, the size guide, the green credentials and the images of the
// adverts and promotions), each on the path of the address that the app reads it from.
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.GreenCredentials;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>The seed's "termsOfUse" and "privacyNotice": a page and when it last changed.</summary>
    public sealed class HostedPage
    {
        public DateTime LastModified { get; set; }

        public string Html { get; set; }
    }

    public static class HostedFiles
    {
        public static void Map(WebApplication app, ServerState state)
        {
            MapJson(app, RmHostedAppConfigUrl.Get(), state.Seed.Read<RmHostedAppConfig>("hostedAppConfig"));
            MapJson(app, UrlStringResource.green_credentials_json, state.Seed.Read<GreenCredentialsJsonModel>("greenCredentials"));
            // The app keeps no fields of the size guide, so the file is the seed's as it stands.
            MapJson(app, RmHostedSizeGuideUrl.Get(), state.Seed.Read<JsonObject>("sizeGuide"));
            MapPage(app, RmHostedTermsOfUseUrl.Get(), state.Seed.Read<HostedPage>("termsOfUse"));
            MapPage(app, RmHostedPrivacyNoticeUrl.Get(), state.Seed.Read<HostedPage>("privacyNotice"));
            // The seed's images, by path, as base64 PNG.
            foreach (var image in state.Seed.ReadNewtonsoft<Dictionary<string, string>>("hostedImages") ?? new Dictionary<string, string>())
            {
                var bytes = Convert.FromBase64String(image.Value);
                app.MapGet(image.Key, () => Results.Bytes(bytes, "image/png"));
            }
        }

        private static void MapJson(WebApplication app, string url, object model)
        {
            app.MapGet(new Uri(url).AbsolutePath, () => model != null ? Answer.Json(model) : Results.NotFound());
        }

        /// <summary>The page, with its Last-Modified date, which the app compares with the day the user agreed.</summary>
        private static void MapPage(WebApplication app, string url, HostedPage page)
        {
            app.MapGet(new Uri(url).AbsolutePath, (HttpResponse response) =>
            {
                if (page == null)
                {
                    return Results.NotFound();
                }
                response.Headers.LastModified = page.LastModified.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture);
                return Results.Text(page.Html, "text/html", Encoding.UTF8);
            });
        }
    }
}
