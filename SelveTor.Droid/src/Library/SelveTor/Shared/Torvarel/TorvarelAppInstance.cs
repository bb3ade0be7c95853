/*
 * Creates and holds one shared Torvarel tracking instance for the app. On first use it sets up the
 * dispatchers, the collectors, a GDPR consent policy that expires after 364 days, and two remote
 * commands. It also registers listeners that copy the visitor id into TorvarelGlobalVariables and
 * revoke consent when it expires. The Application is stored only by GetTorvarel, and the instance
 * factory uses it, so the first creation should go through GetTorvarel. Remote command handlers
 * take the Adobe cloud visitor id from their payload and store it in a static field, which
 * TorvarelConsentHelper adds to URLs.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Torvarel.Global;
using Microsoft.AppCenter.Analytics;
using Torvarel;
using Torvarel.Droid;

namespace Library.SelveTor.Shared.Torvarel
{
  public class TorvarelAppInstance
  {
    /// <summary>
    /// Holds the third '|' segment of the latest AMCV payload value. It stays empty until a remote
    /// command supplies one.
    /// </summary>
    public static string AdobeCloudVisitorId = string.Empty;
    const string torvarelVisitorIdKey = "torvarel_visitor_id";
    static ITorvarel torvarelInstance;
    static ITorvarelInstanceManager instanceManager;

    /// <summary>
    /// Used both to build the payload key in GetAdobeCloudVisitorId and when adding the visitor id
    /// to URLs.
    /// </summary>
    public const string AdobeOrganizationId = "YOUR_ADOBE_ORGANIZATION_ID%40AdobeOrg";

    static Android.App.Application app;

    public static ITorvarel GetTorvarel(Android.App.Application application)
    {
      app = application;
      return GetInstance();
    }

    public static ITorvarel GetInstance()
    {
      if (torvarelInstance == null)
      {
        // Runs only while no instance exists, so the manager and config are built once per
        // process.
        instanceManager = new TorvarelInstanceManager(new TorvarelInstanceFactoryDroid(app));
        var remoteCommands = SetupRemoteCommands();
        // The constructor takes positional arguments. The nulls fill optional settings, so
        // changing an argument means checking its position against the TorvarelConfig signature.
        var torvarelConfig = new TorvarelConfig(TorvarelConfigValues.AccountName, TorvarelConfigValues.ProfileName, TorvarelConfigValues.Environment, new List<Dispatchers> { Dispatchers.TagManagement, Dispatchers.RemoteCommands, Dispatchers.Collect }, new List<Collectors> { Collectors.Lifecycle, Collectors.AppData, Collectors.Connectivity, Collectors.DeviceData }, null, null, null, null, null, null, null, null, null, null, null, LogLevel.Silent, null, ConsentManager.ConsentPolicy.Gdpr, new ConsentManager.ConsentExpiry(364, TimeUnit.Days), true, null, null, remoteCommands, null, null);
        torvarelInstance = instanceManager.CreateInstance(torvarelConfig);

        torvarelInstance.AddVisitorIdListener(VisitorIdListener);

        torvarelInstance.AddConsentExpiryListener(ConsentExpiryListener);
        // Seeds the global visitor id right away. VisitorIdListener updates it later if it
        // changes.
        var visitorId = torvarelInstance?.GetVisitorId();
        TorvarelGlobalVariables.Instance.TorvarelVisitorId = visitorId;
      }

      return torvarelInstance;
    }

    static void VisitorIdListener(string torvarelVisitorId)
    {
      // Blank ids and ids equal to the stored one are ignored, so the stored id is only replaced
      // by a new, non-empty value.
      if (!string.IsNullOrWhiteSpace(torvarelVisitorId) && !string.Equals(torvarelVisitorId, TorvarelGlobalVariables.Instance.TorvarelVisitorId))
      {
        TorvarelGlobalVariables.Instance.TorvarelVisitorId = torvarelVisitorId;
      }
    }

    static void ConsentExpiryListener()
    {
      // When the consent period ends, the stored categories and the consent timestamp are cleared,
      // so the dialog shows again.
      TorvarelConsentHelper.PermanentlyRevokeUserConsentCategories_Internal();
    }

    static List<IRemoteCommand> SetupRemoteCommands()
    {
      // The handler first stores the Adobe visitor id, then revokes consent unless consent was
      // saved less than five minutes ago. For example, a timestamp 3 minutes old keeps consent,
      // and one 6 minutes old clears it.
      var reconsentClearValuesRemoteCommand = new DelegateRemoteCommand("RMAppReconsentClearValues", "When receiving this remote command from Torvarel, we revoke the user's consent categories, and remove the backup of these consent categories from Torvarel persistent storage. When Android/iOS next calls 'TorvarelConsentHelper.ShouldShowDialog()', this will return true. Thus, the app will show the first page of the consent manager dialog to the user, to re-consent them from scratch.")
      {
        HandleResponseDelegate = (DelegateRemoteCommand com, IRemoteCommandResponse response) =>
        {
          try
          {
            GetAdobeCloudVisitorId(response);


            // CHECK LAST CONSENT TIMESTAMP
            // IF WITHIN 5 MINUTES, THERE'S NO NEED TO CLEAR CONSENT - PLATFORMS AGREE ON THE SAME CONSENT
            var userConsent = GetInstance()?.GetFromDataLayer(TorvarelConsentHelper.UserConsentUtcTimestampKey)?.ToString();
            // A missing or non-numeric timestamp skips the time check, so consent is cleared.
            if (!string.IsNullOrWhiteSpace(userConsent) && long.TryParse(userConsent, out var empireConsentUtcMilliseconds))
            {
              var utcNow = DateTime.UtcNow;
              // The timestamp is read as Unix milliseconds, in UTC.
              DateTimeOffset empireConsentDateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(empireConsentUtcMilliseconds);
              var empireConsentUtcDateTime = empireConsentDateTimeOffset.UtcDateTime;
              if (utcNow < empireConsentUtcDateTime.AddMinutes(5))
              {
                return;
              }
            }

            // CLEAR CONSENT
            TorvarelConsentHelper.PermanentlyRevokeUserConsentCategories_Internal();
          }
          catch (Exception ex)
          {
            // SINCE THIS REMOTE COMMAND IS ONLY CLEARING CONSENT, IF CLEARING CONSENT FAILS,
            // 'AN ALERT' MESSAGE WOULD NOT BE NEEDED. LOG IT ONLY
            try
            {
              // Logging failures are caught separately, so the command handler never throws back
              // into Torvarel.
              MsAppCentreAnalyticsHelper.TrackEvent(typeof(TorvarelAppInstance), $"'TorvarelAppInstance.reconsentClearValuesRemoteCommandListener' failed", ex, true, false, null, null, nameof(SetupRemoteCommands));
            }
            catch (Exception)
            {
              // THIS SHOULD NOT HAPPEN
            }
          }
        }
      };

      // The handler only reads the Adobe visitor id from the payload. Nothing else in it changes
      // consent state.
      var reconsentExistingValuesRemoteCommand = new DelegateRemoteCommand("RMAppReconsentExistingValues", "When receiving this remote command from Torvarel, we restore the user's consent categories from a backup of their latest consent categories in Torvarel persistent storage. Thus, the sending of queued and future events to Torvarel, for these consent categories, is allowed to continue.")
      {
        HandleResponseDelegate = (DelegateRemoteCommand com, IRemoteCommandResponse response) =>
        {
          try
          {
            GetAdobeCloudVisitorId(response);
          }
          catch (Exception ex)
          {
            // SINCE THIS REMOTE COMMAND IS ONLY RESTORING CONSENT, IF RESTORING CONSENT FAILS,
            // 'AN ALERT' MESSAGE WOULD NOT BE NEEDED. LOG IT ONLY
            MsAppCentreAnalyticsHelper.TrackException(typeof(TorvarelAppInstance), ex, nameof(SetupRemoteCommands));
          }
        }
      };

      return new List<IRemoteCommand> { reconsentClearValuesRemoteCommand, reconsentExistingValuesRemoteCommand };
    }

    /// <summary>
    /// Looks up the key "cp.AMCV_" plus the organization id and stores the third '|' segment, so
    /// "a|b|c|d" gives "c". Values with fewer than three segments leave the previous id in place.
    /// </summary>
    static void GetAdobeCloudVisitorId(IRemoteCommandResponse response)
    {
      var AMCV = "cp.AMCV_" + AdobeOrganizationId;

      if (response?.Payload != null && response.Payload.ContainsKey(AMCV))
      {
        var amcvValue = response.Payload.GetValueForKey<string>(AMCV);
        if (!string.IsNullOrWhiteSpace(amcvValue) && amcvValue.Contains("|"))
        {
          var splittedValue = amcvValue.Split("|");
          if (splittedValue.Length >= 3)
          {
            AdobeCloudVisitorId = splittedValue[2];
          }
        }
      }
    }
  }
}
