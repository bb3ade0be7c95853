// Part of the stand-in for the app's remote services: the customer help centre's opening hours on the API host.
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public static class CustomerHelp
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var openingHours = state.Seed.ReadNewtonsoft<HelpOpeningHourResponseModel>("openingHours");

            // The regular hours, and the holiday periods whose display has not yet ended.
            app.MapGet(new Uri(HelpCustomerExperienceUrl.Get()).AbsolutePath, () =>
            {
                if (openingHours == null)
                {
                    return Results.NotFound();
                }
                var now = DateTime.UtcNow;
                return Answer.Newtonsoft(new HelpOpeningHourResponseModel
                {
                    NormalHours = openingHours.NormalHours,
                    HolidayPeriods = (openingHours.HolidayPeriods ?? new List<CustomerExperienceCenterHolidayPeriod>())
                        .Where(x => !DateTime.TryParse(x.DisplayPeriod?.EndDate, out var end) || now < end).ToList()
                });
            });
        }
    }
}
