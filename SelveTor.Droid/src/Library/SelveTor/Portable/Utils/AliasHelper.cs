using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Carries the names users gave their items from the tracking history to the tracking summary,
    /// which comes without them.
    /// </summary>
    public static class AliasHelper
    {
        /// <summary>
        /// Maps each mail piece id of the history to its alias; a repeated id keeps its first
        /// alias.
        /// </summary>
        public static Dictionary<string, string> SaveAliasFromHistory(TrackingHistoryApiModel trackingHistory)
        {
            return trackingHistory?.MpDetails?
                .Where(x => !string.IsNullOrEmpty(x.MailPieceId))
                .GroupBy(x => x.MailPieceId)
                .ToDictionary(x => x.Key, x => x.First().Alias) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Items missing from the map keep the alias they have.
        /// </summary>
        public static void AddAliasToSummaryModel(TrackingSummaryApiModel trackingSummary, Dictionary<string, string> aliases)
        {
            if (trackingSummary?.MailPieces == null || aliases == null)
            {
                return;
            }

            foreach (var mailPiece in trackingSummary.MailPieces)
            {
                if (mailPiece.MailPieceId != null && aliases.TryGetValue(mailPiece.MailPieceId, out var alias))
                {
                    mailPiece.Alias = alias;
                }
            }
        }
    }
}
