// Part of the stand-in for the app's remote services: the app gateway's app config, consent manager pages and service
// messages.
using Library.SelveTor.Portable.Models.AlertMessages;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.Helper;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public static class Gateway
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var appConfig = state.Seed.Read<AppConfig>("appConfig");
            var consentManager = state.Seed.Read<ConsentManagerModel>("consentManager");
            var serviceMessages = state.Seed.ReadNewtonsoft<List<AlertMessage>>("serviceMessages") ?? new List<AlertMessage>();

            // The config for a platform the app knows (Android, iOS), whatever its versions.
            app.MapGet("/servicemessage/api/v5/appconfig/{deviceTypeId}/{platformVersion}/{appVersion}", (string deviceTypeId) =>
                int.TryParse(deviceTypeId, out var id) && Enum.IsDefined(typeof(Platform), id) && appConfig != null
                    ? Answer.Json(appConfig)
                    : Answer.Error(StatusCodes.Status404NotFound, "E404", "There is no config for the device type " + deviceTypeId + "."));

            app.MapGet("/servicemessage/api/v2/consentmanager", () =>
                consentManager != null
                    ? Answer.Json(consentManager)
                    : Answer.Error(StatusCodes.Status404NotFound, "E404", "There are no consent pages."));

            // The messages of the page that are showing now.
            app.MapGet("/servicemessage/api/v2/servicemessage", (int serviceMessagePageId) =>
            {
                var now = DateTime.Now;
                return Answer.Newtonsoft(new AlertMessagesModel
                {
                    AlertMessages = serviceMessages.Where(x => x.ServiceMessagePageId == serviceMessagePageId && x.StartTime <= now && now < x.EndTime).ToList()
                });
            });
        }
    }
}
