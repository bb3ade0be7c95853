/*
 * Paces update prompts from the server's update settings, keeping one record of the warning
 * schedule in the local database. Init stores the view and server values before calling the
 * subclass Init, so the subclass sees them. CheckUpdate creates or adjusts the stored schedule.
 * ShowWarning then either waits, asks for a flexible update while repeats remain, or asks for an
 * immediate one. When no update is required the record is deleted. Subclasses supply the two
 * prompts.
 */
using System;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.SqlLite;

namespace Library.SelveTor.Shared.AppUpdate
{
    public abstract class AppUpdateManagerBase<T>
    {
        private bool apiUpdateRequired;
        private int apiConfigVersion;
        private int apiWarningDelay;
        private int apiWarningRepeatDelay;
        private int apiWarningRepeatCount;
        /// <summary>
        /// Set when a warning is not yet due; subclasses read it through IsIntervalWarningDelay.
        /// </summary>
        private bool intervalWarningDelay;
        private SqlAppUpdatesSettings sqlAppUpdatesSettingsService = new SqlAppUpdatesSettings();

        protected abstract void Init();

        protected abstract void ShowFlexibleUpdate();
        protected abstract void ShowImmediateUpdate();

        public T CurrentView { get; set; }

        public void Init(T view, AppUpdateSettings apiResponseUpdateSettings)
        {
            BaseInit(view, apiResponseUpdateSettings);
            Init();
        }

        protected virtual bool IsUpdateRequired() => apiUpdateRequired;

        protected virtual bool IsIntervalWarningDelay() => intervalWarningDelay;

        protected virtual void CheckUpdate()
        {
            if (IsUpdateRequired())
            {
                var sqlUpdateSettings = sqlAppUpdatesSettingsService.Get();

                if (sqlUpdateSettings == null)
                {
                    sqlUpdateSettings = new AppUpdatesSettingsModel();

                    sqlUpdateSettings.Id = 1;
                    sqlUpdateSettings.ConfigVesion = apiConfigVersion;
                    // A delay of zero or less makes the first warning due today.
                    if (apiWarningDelay > 0)
                    {
                        sqlUpdateSettings.WarningDate = DateTime.Today.AddDays(apiWarningDelay);
                    }
                    else
                    {
                        sqlUpdateSettings.WarningDate = DateTime.Today;
                    }
                    sqlUpdateSettings.WarningRepeatDelay = apiWarningRepeatDelay;
                    // One more than the server count, because a prompt is flexible only while the
                    // count is above 1: a server count of 2 gives two flexible prompts, then
                    // immediate ones.
                    sqlUpdateSettings.WarningRepeatCount = apiWarningRepeatCount + 1;

                    SaveToSql(sqlUpdateSettings);
                }
                else
                {
                    //If config version changed update settings
                    if (sqlUpdateSettings.ConfigVesion != apiConfigVersion)
                    {
                        sqlUpdateSettings.ConfigVesion = apiConfigVersion;

                        // Settings only tighten on a version change: each value takes the smaller
                        // of the stored and new one.
                        sqlUpdateSettings.WarningRepeatDelay = Math.Min(
                            sqlUpdateSettings.WarningRepeatDelay, apiWarningRepeatDelay);

                        sqlUpdateSettings.WarningRepeatCount = Math.Min(
                            sqlUpdateSettings.WarningRepeatCount, apiWarningRepeatCount + 1);

                        // Days left until the stored warning, never below 0: a date 5 days ahead
                        // with a new delay of 2 moves to today plus 2, and a past date becomes
                        // today.
                        var daysDifference = (int)Math.Max((sqlUpdateSettings.WarningDate - DateTime.Today).TotalDays, 0);
                        sqlUpdateSettings.WarningDate = DateTime.Today.AddDays(Math.Min(daysDifference, apiWarningDelay));

                        SaveToSql(sqlUpdateSettings);
                    }
                }

                // Runs on every check, whether or not the record was just written.
                ShowWarning(sqlUpdateSettings);
            }
            else
            {
                sqlAppUpdatesSettingsService.Delete();
            }
        }

        private void BaseInit(T view, AppUpdateSettings apiResponseUpdateSettings)
        {
            CurrentView = view;

            apiUpdateRequired = apiResponseUpdateSettings.UpdateRequired;

            apiConfigVersion = apiResponseUpdateSettings.ConfigVersion;

            apiWarningDelay = apiResponseUpdateSettings.WarningDelay;
            apiWarningRepeatCount = apiResponseUpdateSettings.WarningRepeatCount;
            apiWarningRepeatDelay = apiResponseUpdateSettings.WarningRepeatDelay;
        }

        private void SaveToSql(AppUpdatesSettingsModel sqlModel)
        {
            sqlAppUpdatesSettingsService.Add(sqlModel);
        }

        private void ShowWarning(AppUpdatesSettingsModel sqlUpdateSettings)
        {
            // Trace with delay 3, repeat delay 7 and count 2: the first prompt is due on day 3 and
            // is flexible. The next is due on day 10 and is also flexible. From day 17 on, every
            // check gives an immediate prompt.
            if (sqlUpdateSettings.WarningDate.Date <= DateTime.Today.Date)
            {
                if (sqlUpdateSettings.WarningRepeatCount > 1)
                {
                    // Schedules the next prompt and spends one repeat, written back before the
                    // prompt shows.
                    sqlUpdateSettings.WarningDate = DateTime.Today.AddDays(sqlUpdateSettings.WarningRepeatDelay);
                    sqlUpdateSettings.WarningRepeatCount = sqlUpdateSettings.WarningRepeatCount - 1;

                    SaveToSql(sqlUpdateSettings);

                    ShowFlexibleUpdate();
                }
                else
                {
                    ShowImmediateUpdate();
                }
            }
            else
            {
                intervalWarningDelay = true;
            }
        }
    }
}
