/*
 * Sends analytics views, events and errors through a shared Torvarel tracker. A view payload is
 * the view's own data, then the visitor's identifiers, then any extra data, with later merges
 * overwriting earlier keys. The view also becomes the current view, which back-button and error
 * tracking fall back on. Address-finder navigation events choose the follow-up results view and
 * search event that GetTorvarelAddressFinder later returns. Exceptions inside the Perform methods
 * are caught and do not reach the caller.
 */
using Torvarel;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using System;
using System.Collections.Generic;
using Library.SelveTor.Shared.Torvarel.Global;
using Library.SelveTor.Shared.Torvarel.Extensions;

namespace Library.SelveTor.Shared.Torvarel
{
    /// <summary>
    /// Static entry point for analytics. Every public Track method refreshes the shared Torvarel
    /// instance before sending, so the private Perform methods assume it is set.
    /// </summary>
    public class TorvarelHelper
    {
        /// <summary>
        /// Replaced on every TrackView, TrackError and TrackEvent call. TrackBackButton uses
        /// whichever tracker was stored last.
        /// </summary>
        public static global::Torvarel.ITorvarel Torvarel { get; set; }
        /// <summary>
        /// When false, the Perform methods still build payloads and update shared state, but they
        /// send nothing and drop exceptions without reporting them.
        /// </summary>
        static bool PerformTracking = true;

        /// <summary>
        /// Fallback pair, used when an address-finder event matches no known screen and when no
        /// pair has been stored yet.
        /// </summary>
        static readonly TorvarelAddressFinder torvarelAddressFinderDefault = new TorvarelAddressFinder(TorvarelViewType.AddressFinder_Result, TorvarelViewType.AddressFinder.FindAddressEvent);

        /// <summary>
        /// Gets (constant) view data for the TorvarelHelper.
        /// </summary>
        /// <returns>A dictionary object containing the visitor data.</returns>
        private static IDictionary<string, object> GetVisitorData()
        {
            // Keys are added only for non-blank values, so an anonymous visitor contributes no
            // keys at all.
            var viewDictionary = new Dictionary<string, object>();
            if (!string.IsNullOrWhiteSpace(TorvarelGlobalVariables.Instance.UserGuid))
            {
                viewDictionary["visitorGUID"] = TorvarelGlobalVariables.Instance.UserGuid;
            }
            if (!string.IsNullOrWhiteSpace(TorvarelGlobalVariables.Instance.UserEmail))
            {
                viewDictionary["visitorEmail"] = TorvarelGlobalVariables.Instance.UserEmail;
            }

            return viewDictionary;
        }

        /// <summary>
        /// Performs the track view.
        /// </summary>
        /// <param name="viewType">View type.</param>
        private static void PerformTrackView(TorvarelViewType viewType, Dictionary<string, object> extraViewData = null)
        {
            try
            {
                // A null view is ignored: nothing is sent and CurrentView keeps its previous
                // value.
                if (viewType != null)
                {
                    // Update the current view
                    TorvarelGlobalVariables.Instance.CurrentView = viewType;

                    // Compile the data
                    var viewData = viewType.GetViewData();
                    // Merge order decides precedence. Visitor keys overwrite the view's keys, and
                    // extra data overwrites both; for example, an extra "visitorEmail" replaces
                    // the stored email.
                    viewData.MergeWith(GetVisitorData());
                    if (extraViewData != null)
                    {
                        viewData.MergeWith(extraViewData);
                    }

                    // Call the view
                    if (PerformTracking)
                    {
                        // CurrentView was already updated above, so it changes even when nothing
                        // is sent. The view's ToString supplies the tracked name.
                        Torvarel.Track(new TorvarelView(viewType.ToString(), viewData));
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports go to MsAppCentreAnalyticsHelper and the console only while tracking is
                // on. Otherwise the exception is silently dropped.
                if (PerformTracking)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(TorvarelHelper), ex, nameof(PerformTrackView));
                    Console.WriteLine("TorvarelHelper.PerformTrackEvent() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Performs the track event.
        /// </summary>
        /// <param name="eventType">View type.</param>
        private static void PerformTrackEvent(ITorvarelEventType eventType, Dictionary<string, object> extraEventData = null)
        {
            try
            {
                if (eventType != null)
                {
                    // An address-finder navigation event also records which results view and
                    // search event should follow, before the event itself is sent.
                    if (eventType is TorvarelEventTypeAddressFinderNavigation eventAddressFinderType)
                    {
                        SetTorvarelAddressFinder(eventAddressFinderType);
                    }

                    // Compile data
                    var eventData = eventType?.GetEventData();
                    // Unlike views, events get no visitor data. Extra data is merged only when the
                    // event produced a dictionary, and it overwrites matching keys.
                    if (extraEventData != null && eventData != null)
                    {
                        eventData.MergeWith(extraEventData);
                    }

                    // Call the view
                    if (PerformTracking && eventType != null)
                    {
                        // Sent under the event's ToString name. When the event produced no
                        // dictionary, a null payload is passed as is.
                        Torvarel.Track(new TorvarelEvent(eventType.ToString(), eventData));
                    }
                }
            }
            catch (Exception ex)
            {
                if (PerformTracking)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(TorvarelHelper), ex, nameof(PerformTrackEvent));
                    Console.WriteLine("TorvarelHelper.PerformTrackEvent() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Performs the track error.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        private static void PerformTrackError(NetworkError errorType)
        {
            try
            {
                // The error's own fields are kept, and view data is merged over them, so on a
                // shared key the view's value wins. The view used is the one the error names,
                // otherwise the last tracked view.
                if (errorType != null)
                {
                    // Merge the error on current view
                    var errorData = errorType.GetErrorData().MergeWith(
                        (Dictionary<string, object>)(errorType.TorvarelViewType ?? TorvarelGlobalVariables.Instance.CurrentView).GetViewData());

                    // Call the view
                    if (PerformTracking)
                    {
                        // MergeWith returns the same error dictionary it updated, and that
                        // dictionary is sent under the error's ToString name.
                        Torvarel.Track(new TorvarelEvent(errorType.ToString(), (Dictionary<string, object>)errorData));
                    }
                }
            }
            catch (Exception ex)
            {
                if (PerformTracking)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(TorvarelHelper), ex, nameof(PerformTrackError));
                    Console.WriteLine("TorvarelHelper.PerformTrackError() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the torvarel address finder.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        private static void SetTorvarelAddressFinder(TorvarelEventTypeAddressFinderNavigation eventType)
        {
            // Starts from the default pair, so an unmatched event resets the stored pair to the
            // default rather than keeping the previous screen's pair.
            TorvarelAddressFinder torvarelAddressFinder = torvarelAddressFinderDefault;
            // Matching is by reference, so the event must be the exact static instance exposed on
            // TorvarelViewType, not an equal copy.
            if (ReferenceEquals(eventType, TorvarelViewType.SendAnItem_RecipientsDetails.FindAddressEvent))
            {
                // Each branch maps one screen's find-address event to that screen's results view
                // and to its address-finder view's find-address event.
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.SendAnItem_RecipientsDetails_AddressFinder_Result, 
                    TorvarelViewType.SendAnItem_RecipientsDetails_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.SendAnItem_SendersDetails.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.SendAnItem_SendersDetails_AddressFinder_Result,
                    TorvarelViewType.SendAnItem_SendersDetails_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.SendAnItem_EnterBillingAddress.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.SendAnItem_EnterBillingAddress_AddressFinder_Result,
                    TorvarelViewType.SendAnItem_EnterBillingAddress_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.SendAnItem_Collection_AddressSummary.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.SendAnItem_Collection_AddressSummary_AddressFinder_Result,
                    TorvarelViewType.SendAnItem_Collection_AddressSummary_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.Signup_4_AddressFinder.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.Signup_4_AddressFinder_Result,
                    TorvarelViewType.Signup_4_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.Redelivery_AddressOnCard.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.Redelivery_AddressOnCard_AddressFinder_Result,
                    TorvarelViewType.Redelivery_AddressOnCard_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.Redelivery_NearByAddress.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.Redelivery_NearByAddress_AddressFinder_Result,
                    TorvarelViewType.Redelivery_NearByAddress_AddressFinder.FindAddressEvent);
            }
            else if (ReferenceEquals(eventType, TorvarelViewType.ConsumerCollections_BookCollection_EnterAddress.FindAddressEvent))
            {
                torvarelAddressFinder = new TorvarelAddressFinder(
                    TorvarelViewType.ConsumerCollections_BookCollection_EnterAddress_AddressFinder_Result,
                    TorvarelViewType.ConsumerCollections_BookCollection_EnterAddress_AddressFinder.FindAddressEvent);
            }

            // Overwritten on every address-finder navigation event, so it reflects only the most
            // recent one.
            TorvarelGlobalVariables.Instance.TorvarelAddressFinder = torvarelAddressFinder;
        }

        /// <summary>
        /// Gets the torvarel address finder.
        /// </summary>
        /// <returns>The torvarel address finder.</returns>
        public static TorvarelAddressFinder GetTorvarelAddressFinder()
        {
            // Falls back to the default pair when no address-finder event has been tracked yet.
            return TorvarelGlobalVariables.Instance.TorvarelAddressFinder ?? torvarelAddressFinderDefault;
        }

        /// <summary>
        /// Tracks the back button tapped event.
        /// </summary>
        public static void TrackBackButton()
        {
            // Sends the current view's back-button event. With no current view the event is null,
            // and PerformTrackEvent ignores it. The tracker is not refreshed here.
            PerformTrackEvent(TorvarelGlobalVariables.Instance.CurrentView?.BackButtonEvent);
        }

        /// <summary>
        /// Tracks the view.
        /// </summary>
        /// <param name="viewType">View type.</param>
        public static void TrackView(Android.App.Application application, TorvarelViewType viewType,
            Dictionary<string, object> extraViewData = null)
        {
            // GetTorvarel runs outside any try block, so an exception from it reaches the caller,
            // unlike failures while building or sending the view.
            Torvarel = TorvarelAppInstance.GetTorvarel(
                application: application);

            PerformTrackView(viewType, extraViewData);
        }

        /// <summary>
        /// Tracks the network error.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        public static void TrackError(Android.App.Application application, NetworkError errorType)
        {
            // The error is merged with view data when it is sent. Unless the error names its own
            // view, it should be tracked while the failing screen is still the current view.
            Torvarel = TorvarelAppInstance.GetTorvarel(
                application: application);

            PerformTrackError(errorType);
        }

        /// <summary>
        /// Tracks the event.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        public static void TrackEvent(Android.App.Application application, ITorvarelEventType eventType,
            Dictionary<string, object> extraEventData = null)
        {
            // An address-finder navigation event passed here also replaces the stored pair that
            // GetTorvarelAddressFinder returns.
            Torvarel = TorvarelAppInstance.GetTorvarel(
                application: application);

            PerformTrackEvent(eventType, extraEventData);
        }
    }
}
