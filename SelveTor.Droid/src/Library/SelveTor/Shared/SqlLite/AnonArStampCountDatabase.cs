using System;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.SqlLite;
using SQLite;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// Anon AR Stamp Count Database.
    /// </summary>
    public class AnonArStampCountDatabase
    {
        /// <summary>
        /// The table is created once on first await, so callers must await Instance before using
        /// any method.
        /// </summary>
        public static readonly AsyncLazy<AnonArStampCountDatabase> Instance = new AsyncLazy<AnonArStampCountDatabase>(async () =>
        {
            var instance = new AnonArStampCountDatabase();
            await Database.CreateTableAsync<AnonArStampCount>();
            return instance;
        });

        static SQLiteAsyncConnection Database;

        public AnonArStampCountDatabase()
        {
            // Each construction replaces the shared static connection; Instance only ever creates
            // one.
            Database = new SQLiteAsyncConnection(Constants.DatabasePath, Constants.Flags);
        }

        /// <summary>
        /// Increases the total amount TimesPlayed by one.
        /// This method validates the existing token and resets the TimesPlayed based upon the token expiration.
        /// This creates the database entry if it does not exist.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="tokenExpirationTime">Token expiration time.</param>
        public async Task IncreaseCountByOneAsync(DateTime tokenExpirationTime)
        {
            // Only the first row is read or written, so the table is kept to a single row.
            var model = await Database.Table<AnonArStampCount>().FirstOrDefaultAsync();

            if (model == null)
            {
                var sqlModel = new AnonArStampCount() { TimesPlayed = 1, TokenExpirationTime = tokenExpirationTime };
                await Database.InsertAsync(sqlModel);
            }
            else
            {
                // A matching expiration time means the same period, so the count keeps growing; a
                // different one starts a new period at 1. For example two plays with expiry 10:00
                // give 2, and a third with expiry 11:00 gives 1.
                if (model.TokenExpirationTime == tokenExpirationTime)
                {
                    model.TimesPlayed += 1;
                    model.TokenExpirationTime = tokenExpirationTime;
                }
                else
                {
                    model.TokenExpirationTime = tokenExpirationTime;
                    model.TimesPlayed = 1;
                }

                await Database.UpdateAsync(model);
            }
        }

        /// <summary>
        /// Gets the today count based upon the current token expiration date.
        /// </summary>
        /// <returns>The today count.</returns>
        public async Task<int?> GetTodayCountAsync()
        {
            var model = await Database.Table<AnonArStampCount>().FirstOrDefaultAsync();

            if (model != null)
            {
                // An expired or missing row returns null rather than zero, so callers can tell "no
                // current period" apart from a count.
                if (DateTime.Now < model.TokenExpirationTime)
                {
                    return model.TimesPlayed;
                }
            }

            return null;
        }

        /// <summary>
        /// Expires the token.
        /// </summary>
        public async Task ExpireTokenAsync()
        {
            var model = await Database.Table<AnonArStampCount>().FirstOrDefaultAsync();

            if (model != null)
            {
                // Ensure that the current time check for is true
                if (DateTime.Now < model.TokenExpirationTime)
                {
                    // Setting this to the previous day will always expire the token on the next check.
                    model.TokenExpirationTime = DateTime.Now.AddDays(-1);
                    await Database.UpdateAsync(model);
                }
            }
        }
    }
}
