/*
 * Passes registration queries and cleanup through to the shared registration database. Each method
 * first awaits RegistrationDatabase.Instance to get the database object, then awaits the matching
 * call on it.
 */
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.SqlLite;

namespace SelveTor.Droid.JourneyRegistration
{
    public class RegistrationCleanupService
    {
        public async Task<bool> IsRegistartionInProcessAsync()
        {
            // Two awaits are needed: the inner one yields the database, and the outer one runs the
            // query on it.
            return await (await RegistrationDatabase.Instance).IsRegistartionInProcessAsync();
        }

        public async Task<RegistrationPath> GetLastKnownLocationAsync()
        {
            return await (await RegistrationDatabase.Instance).GetLastKnownLocationAsync();
        }

        public async Task WipeExpieredDataAsync()
        {
            await (await RegistrationDatabase.Instance).RemoveExpiredDataAsync();
        }

        public async Task WipeDataAsync()
        {
            await (await RegistrationDatabase.Instance).RemoveAllDataAsync();
        }
    }
}
