// Part of the stand-in for the app's remote services: barcoded stamps. Stamp validation tells a stamp that the server
// issued, and has not been used, from one it did not issue or that was already used; the content service lists the
// video messages of a stamp's campaign, finds the one linked to a scanned stamp, links one to it, and plays each video
// on a page of its own; the embedded digital messages service gives an AR special stamp's video by its reference id.
// The seed's "stamps" section holds the stamps issued, the videos and the special stamps' videos.
using System.Text;
using System.Web;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils.PennyBlack;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>The seed's "stamps": the barcodes issued, the videos and the stamps a video is already linked to.</summary>
    public sealed class StampsSeed
    {
        public List<IssuedStamp> Issued { get; set; } = new List<IssuedStamp>();

        public List<StampVideo> Medias { get; set; } = new List<StampVideo>();

        /// <summary>The video linked to a stamp, by the stamp's barcode.</summary>
        public Dictionary<string, string> Mapped { get; set; } = new Dictionary<string, string>();

        /// <summary>The AR special stamps' videos, by reference id.</summary>
        public List<SpecialStampVideo> SpecialStamps { get; set; } = new List<SpecialStampVideo>();
    }

    /// <summary>The video message that an AR special stamp plays.</summary>
    public sealed class SpecialStampVideo
    {
        public string ReferenceId { get; set; }

        public string Title { get; set; }
    }

    /// <summary>A stamp's barcode as issued, and whether the stamp has been through the post already.</summary>
    public sealed class IssuedStamp
    {
        public string Barcode { get; set; }

        public bool Used { get; set; }
    }

    /// <summary>A video message of a campaign.</summary>
    public sealed class StampVideo
    {
        public string Id { get; set; }

        public string CampaignId { get; set; }

        public string Title { get; set; }

        public bool IsDefault { get; set; }
    }

    public sealed partial class ServerState
    {
        public StampsSeed Stamps { get; private set; }

        /// <summary>The video linked to each stamp, by barcode; the seed's, then those the app links.</summary>
        public Dictionary<string, string> StampVideoLinks { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private void LoadStamps()
        {
            Stamps = Seed.Read<StampsSeed>("stamps") ?? new StampsSeed();
            foreach (var link in Stamps.Mapped)
            {
                StampVideoLinks[link.Key] = link.Value;
            }
        }
    }

    public static class Stamps
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapPost(Answer.PathOf(StampValidateUrl.GetValidateUrl()), async (HttpRequest request) =>
                Validate(state, (await Answer.Body<StampValidateRequestApiModel>(request))?.Barcode));

            var medias = Answer.PathOf(PennyBlackUrl.GetMedias("", 1));

            app.MapGet(medias, (string campaignId, HttpRequest request) =>
            {
                var list = state.Stamps.Medias.Where(x => string.Equals(x.CampaignId, campaignId, StringComparison.OrdinalIgnoreCase)).ToList();
                return list.Count == 0
                    ? Results.NotFound()
                    : Answer.Newtonsoft(new PennyBlackMediasModel { Medias = list.Select(x => MediaOf(x, request)).ToList() });
            });

            app.MapGet(medias + "/search", (HttpRequest request) => Search(state, request));

            app.MapPost(Answer.PathOf(PennyBlackUrl.GetMediaMap("{id}", 1)), async (string id, HttpRequest request) =>
            {
                using var reader = new StreamReader(request.Body, Encoding.UTF8);
                var body = Newtonsoft.Json.Linq.JObject.Parse(await reader.ReadToEndAsync());
                var barcode = (string)body["barcode"];
                var video = state.Stamps.Medias.FirstOrDefault(x => x.Id == id);
                if (video == null)
                {
                    return Results.NotFound();
                }
                if (IssuedStampOf(state, barcode) == null)
                {
                    return Results.BadRequest();
                }
                lock (state.Gate)
                {
                    state.StampVideoLinks[barcode] = id;
                }
                return Answer.Newtonsoft(new PennyBlackMapModel { Id = id, ReferenceId = barcode });
            });

            var media = Answer.PathOf(PennyBlackUrl.GetMedia("", 1, ""));

            app.MapGet(media, (string referenceId, HttpRequest request) =>
            {
                var video = state.Stamps.SpecialStamps.FirstOrDefault(x => string.Equals(x.ReferenceId, referenceId, StringComparison.OrdinalIgnoreCase));
                return video == null
                    ? Answer.Error(StatusCodes.Status404NotFound, "E1404", "No special stamp's video has that reference id")
                    : Answer.Json(new EmbeddedDigitalMessagesResponse
                    {
                        Id = video.ReferenceId,
                        Title = video.Title,
                        VideoPath = request.Scheme + "://" + request.Host + media + "/" + Uri.EscapeDataString(video.ReferenceId) + ".mp4"
                    });
            });

            app.MapGet(medias + "/{id}/video", (string id) =>
            {
                var video = state.Stamps.Medias.FirstOrDefault(x => x.Id == id);
                return video == null
                    ? Results.NotFound()
                    : Results.Text("<html><head><title>" + HttpUtility.HtmlEncode(video.Title) + "</title></head><body><video src=\"" + id + ".mp4\" controls></video></body></html>", "text/html", Encoding.UTF8);
            });
        }


        /// <summary>
        /// A barcode not in a stamp's form: 400 with code E1733. A stamp issued and not used is genuine; any other
        /// stamp, one the server did not issue or one already used, is counterfeit.
        /// </summary>
        private static IResult Validate(ServerState state, string barcode)
        {
            if (string.IsNullOrEmpty(barcode) || PBBarcodeHelper.GetDataFromBarcode(barcode) == null)
            {
                var failed = new StampValidateResponseFailedApiModel
                {
                    RequestDateTime = DateTime.UtcNow.ToString("o"),
                    Errors = { new Error { Code = "E1733", Description = "The barcode is not a stamp's barcode" } }
                };
                return Answer.Json(failed, StatusCodes.Status400BadRequest);
            }

            var issued = IssuedStampOf(state, barcode);
            return Answer.Json(new StampValidateResponseApiModel
            {
                Result = issued != null && !issued.Used ? StampValidateResult.GenuineStamp : StampValidateResult.CounterfeitStamp
            });
        }

        private static IssuedStamp IssuedStampOf(ServerState state, string barcode) =>
            state.Stamps.Issued.FirstOrDefault(x => string.Equals(x.Barcode, barcode?.Trim(), StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The video linked to the stamp whose campaign, supply chain, item and week of production the query gives:
        /// 404 when no video is linked to it.
        /// </summary>
        private static IResult Search(ServerState state, HttpRequest request)
        {
            var query = request.Query;
            string linked;
            lock (state.Gate)
            {
                linked = state.StampVideoLinks.FirstOrDefault(link =>
                {
                    var stamp = PBBarcodeHelper.GetDataFromBarcode(link.Key);
                    return stamp != null && stamp.Barcode.Length > 17
                        && stamp.Campaign == query["campaignId"] && stamp.SupplyChainID == query["supplyChainId"]
                        && stamp.ItemId == query["itemId"] && stamp.WeekOfProduction == query["weekOfProduction"];
                }).Value;
            }
            var video = state.Stamps.Medias.FirstOrDefault(x => x.Id == linked);
            if (video == null)
            {
                return Results.NotFound();
            }
            var media = MediaOf(video, request);
            return Answer.Newtonsoft(new PennyBlackMediaSearchModel { Id = media.Id, Title = media.Title, VideoPath = media.VideoPath });
        }

        private static Media MediaOf(StampVideo video, HttpRequest request) => new Media
        {
            Id = video.Id,
            Title = video.Title,
            IsDefault = video.IsDefault,
            VideoPath = request.Scheme + "://" + request.Host + Answer.PathOf(PennyBlackUrl.GetMedias("", 1)) + "/" + video.Id + "/video"
        };
    }
}
