/*
 * Keeps a single registration record in a local SQLite table and exposes async reads and writes
 * over it, with each public method reporting success or failure to App Center Analytics. Callers
 * reach it through the lazily created Instance, whose factory builds the object (opening the
 * connection) and then creates the table. Most methods fetch the first row through
 * GetFirstItemAsync, change fields and write it back with UpdateAsync. AddRegDetailsAsync is the
 * only method that inserts a row. Caught exceptions are logged and turned into defaults such as 0,
 * an empty string, false, null or AddressScreen instead of being rethrown.
 */
using System.Runtime.CompilerServices;
using SQLite;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.Dates;
using Microsoft.AppCenter.Analytics;

namespace Library.SelveTor.Shared.SqlLite;

#nullable enable

public class RegistrationDatabase
{
    /// <summary>
    /// The constructor must run before CreateTableAsync because it assigns the static Database
    /// field that the table creation uses.
    /// </summary>
    public static readonly AsyncLazy<RegistrationDatabase> Instance = new(async () =>
    {
        var instance = new RegistrationDatabase();
        await Database.CreateTableAsync<RegistrationTable>();
        return instance;
    });

    /// <summary>
    /// This field is static and shared, so every new instance replaces the connection that all
    /// instances use.
    /// </summary>
    private static SQLiteAsyncConnection Database;

    public RegistrationDatabase()
    {
        try
        {
            // Create makes the file if it is missing. The final true is sqlite-net's
            // storeDateTimeAsTicks, which stores DateTime values as ticks.
            Database = 
                new SQLiteAsyncConnection(Constants.DatabasePath, 
                    SQLiteOpenFlags.Create    |
                    SQLiteOpenFlags.ReadWrite |
                    SQLiteOpenFlags.SharedCache, true);
                    
            TrackEventSuccess();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
        }
    }
        
    public async Task<int> AddRegDetailsAsync(string deviceId, NewUserRequestBody model)
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            // An existing row is overwritten rather than a second one being inserted, because the
            // rest of the class only ever reads the first row.
            if (item != null)
            {
                //replace the existing details with the new ones
                item.DeviceId = deviceId;
                // The expiry time is read by RemoveExpiredDataAsync. For example, details saved at
                // 10:00 one day are cleared by the first call to that method after 10:00 the next
                // day.
                item.DataExpiryDate = DateTime.Now.AddDays(1);
                item.RegistrationDetails = JsonHelper.Serialize(model);
                // Saving new details restarts the flow at Start and clears the aborted flag, so
                // IsRegistartionInProcessAsync then reports true.
                item.LastKnownLocation = RegistrationPath.Start;
                item.HasAbortedRegistration = false;

                // This returns sqlite-net's count of updated rows, normally 1.
                int updateResult = await Database.UpdateAsync(item);

                TrackEventSuccess();

                return updateResult;
            }

            RegistrationTable newRegistrationTable = new()
            {
                DeviceId = deviceId,
                RegistrationDetails = JsonHelper.Serialize(model),
                DataExpiryDate = DateTime.Now.AddDays(1),
                LastKnownLocation = RegistrationPath.Start
            };

            int insertResult = await Database.InsertAsync(newRegistrationTable);

            TrackEventSuccess();

            return insertResult;
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            // A failure returns 0, the same value an update that changed no rows would return.
            return 0;
        }
    }
        
    public async Task SetTokenAsync(string token)
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            // With no row, the token is not stored, but success is still tracked.
            if (item != null)
            {
                //replace the existing details with the new ones
                item.Token = token;

                await Database.UpdateAsync(item);
            }

            TrackEventSuccess();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
        }
    }
        
    public async Task<string> GetTokenAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();
                
            if(item != null)
            {
                TrackEventSuccess();
                return item.Token;
            }

            TrackEventSuccess();
            // Both the no-row case and the failure case return an empty string.
            return "";
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return string.Empty;
        }
    }

    /// <summary>
    /// This method is not async, so the try only catches exceptions thrown while the query is being
    /// built. Errors raised inside the returned task reach the awaiting caller, whose own catch
    /// logs them.
    /// </summary>
    public Task<RegistrationTable?> GetFirstItemAsync()
    {
        try
        {
            return Database.Table<RegistrationTable>().FirstOrDefaultAsync();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return Task.FromResult<RegistrationTable?>(null);
        }
    }
        
    public async Task UpdateLastKnownLocationAsync(RegistrationPath lastKnownPath)
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                item.LastKnownLocation = lastKnownPath;
                // Recording any new location also clears a previous abort.
                item.HasAbortedRegistration = false;
                await Database.UpdateAsync(item);
            }

            TrackEventSuccess();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
        }
    }

    public async Task<RegistrationPath> GetLastKnownLocationAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                TrackEventSuccess();
                return item.LastKnownLocation;
            }

            TrackEventSuccess();
            // With no row, the result is AddressScreen, the same value SetRegistartionAbortedAsync
            // writes.
            return RegistrationPath.AddressScreen;
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return RegistrationPath.AddressScreen;
        }
    }

    public async Task SetRegistartionAbortedAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                // The row is kept; only the abort flag and the location change, so the stored
                // details remain readable.
                item.HasAbortedRegistration = true;
                item.LastKnownLocation = RegistrationPath.AddressScreen;
                await Database.UpdateAsync(item);
            }

            TrackEventSuccess();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
        }
    }

    public async Task<bool> IsRegistartionInProcessAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                TrackEventSuccess();
                // Registration counts as in progress only when a row exists and has not been
                // marked aborted.
                return !item.HasAbortedRegistration;
            }

            TrackEventSuccess();
            return false;
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return false;
        }
    }

    public async Task RemoveExpiredDataAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            // The property pattern requires both a row and a non-null DataExpiryDate before the
            // dates are compared.
            if (item is { DataExpiryDate: { } } && item.DataExpiryDate < DateTime.Now)
            {
                //remove the expired data
                item.RegistrationDetails = null;
                // Only the personal fields are cleared. The row, its location and its abort flag
                // stay in place.
                item.DeviceId = null;
                item.Token = null;
                await Database.UpdateAsync(item);
            }

            TrackEventSuccess();
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
        }
    }

    public Task RemoveAllDataAsync()
    {
        try
        {
            // The task is returned without being awaited, so success is tracked once the delete
            // has started, not after it finishes.
            var result = Database.DeleteAllAsync<RegistrationTable>();

            TrackEventSuccess();

            return result;
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            // The Task<int> is returned as a plain Task to match the signature.
            return Task.FromResult(0);
        }
    }

    public async Task<string> GetEmailAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                var userDetails = JsonHelper.Deserialize<NewUserRequestBody>(item.RegistrationDetails);
                TrackEventSuccess();
                // If deserialization yields null, this returns null. The no-row path below returns
                // an empty string and tracks no event.
                return userDetails?.Email;
            }

            return "";
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return string.Empty;
        }
    }

    public async Task<NewUserRequestBody?> GetUserDetailsAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                // This may be null when RegistrationDetails has been cleared by
                // RemoveExpiredDataAsync, depending on what JsonHelper returns for null input.
                var userDetails = JsonHelper.Deserialize<NewUserRequestBody>(item.RegistrationDetails);
                TrackEventSuccess();
                return userDetails;
            }

            return null;
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return null;
        }
    }

    public async Task<string> GetDeviceIdAsync()
    {
        try
        {
            RegistrationTable? item = await GetFirstItemAsync();

            if (item != null)
            {
                TrackEventSuccess();
                // This can be null after RemoveExpiredDataAsync has cleared it.
                return item.DeviceId;
            }

            return "";
        }
        catch (Exception ex)
        {
            TrackEventException(ex);
            return string.Empty;
        }
    }

    /// <summary>
    /// Logs one Analytics event per failure. CallerMemberName fills method with the name of the
    /// calling member.
    /// </summary>
    private static void TrackEventException(Exception ex, [CallerMemberName] string? method = null)
    {
            
        var counter = 0;
        // The walk starts at the first inner exception and follows the chain at most 10 more
        // levels. For example, with A wrapping B wrapping C, it starts at B, steps once to C and
        // stops. With no inner exception, the result stays null.
        var deepestInnerException = ex?.InnerException;
        while (deepestInnerException?.InnerException != null 
               && counter < 10)
        {
            deepestInnerException = deepestInnerException?.InnerException;
            counter++;
        }
            
        Dictionary<string, string?> exceptionResults = new()
        {
            { "Method", method },
            { "TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange() },
            { "ExceptionType", ex?.GetType()?.FullName },
            { "ExceptionMessage", ex?.Message },
            { "ExceptionStackTrace", ex?.StackTrace },
            { "DeepestInnerExceptionType", deepestInnerException?.GetType()?.FullName },
            { "DeepestInnerExceptionMessage", deepestInnerException?.Message }
        };

        // The SQLite result code is added only when the top-level exception is an SQLiteException.
        if (ex is SQLiteException sqlException)
        {
            exceptionResults.Add("SQLiteExceptionResult", sqlException?.Result.ToString());
        }
        // The deepest inner exception gets its own key, so both codes can be logged together.
        if (deepestInnerException is SQLiteException deepestInnerExceptionSqlException)
        {
            exceptionResults.Add("DeepestInnerSQLiteExceptionResult", deepestInnerExceptionSqlException?.Result.ToString());
        }
            
        Analytics.TrackEvent($"{nameof(RegistrationDatabase)} - Exception", exceptionResults);
    }
        
    /// <summary>
    /// Logs only the calling member and the hour range, with no data values.
    /// </summary>
    private static void TrackEventSuccess([CallerMemberName] string? method = null)
    {
        Analytics.TrackEvent($"{nameof(RegistrationDatabase)} - Success", new Dictionary<string, string?>
        {
            { "Method", method },
            { "TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange() }
        });
    }
}
