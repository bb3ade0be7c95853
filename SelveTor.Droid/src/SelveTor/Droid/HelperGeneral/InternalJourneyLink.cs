/*
 * Turns a configured JourneyType into a deferred action that opens the matching screen and, for
 * most journeys, records an analytics visit through TorvarelCall. The returned lambda captures the
 * activity, footer type and description, so no screen starts and no event is sent until the caller
 * invokes it. Several journeys branch on LoginTokenHelper.IsAnonymousUser and send anonymous users
 * through AnonTnCService's terms check, which starts the screen from its callback. Hybrid journeys
 * build an Intent with extras and use the Intent overload of TransitionHelper.StartActivity
 * instead of the generic one.
 */
using Android.Content;
using Android.OS;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.AppUpdate;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews;
using SelveTor.Droid.JourneyMessageCenter;
using SelveTor.Droid.JourneyMyAccount;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyPayAFee;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneyRedelivery.Inflight;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Droid.JourneyTrackAnItem;
using Exception = System.Exception;

namespace SelveTor.Droid.HelperGeneral;

/// <summary>
/// Extension holder for Activity; TorvarelCall is reached only from inside the actions that
/// CreateInternalJourneyAction returns.
/// </summary>
internal static class InternalJourneyLink
{
    /// <summary>
    /// Builds the action run when a configured internal link is tapped; the screen opens only when
    /// the returned action is invoked, not here. Returns null when buttonJourneyType is null or has no
    /// case below, so callers must check for null before wiring a click.
    /// </summary>
    public static Action? CreateInternalJourneyAction(this Activity context, FooterViewType viewType, JourneyType? buttonJourneyType, string torvarelDesc = "")
    {
        // A null buttonJourneyType skips the switch entirely and falls through to the null return.
        if (buttonJourneyType.HasValue)
            switch (buttonJourneyType.Value)
            {
                // Passes the caller's viewType on, so the footer state follows the screen that
                // hosted the link.
                case JourneyType.ConsumerCollections:
                    return () =>
                    {
                        TransitionHelper.StartActivity<ConsumerCollectionsActivity>(context, viewType, TransitionAnimationType.None);

                        // An empty or whitespace torvarelDesc means the visit is not recorded; the
                        // screen still opens.
                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ConsumerCollectionsLandingPage);
                        }
                    };
                // Ignores the caller's viewType and always opens with the More footer.
                case JourneyType.FindLocation:
                    return () =>
                    {
                        TransitionHelper.StartActivity<ServicesNearYouActivity>(context, FooterViewType.More, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ServicesNearYou);
                        }
                    };
                case JourneyType.SendAnItem:
                    return () =>
                    {
                        TransitionHelper.StartActivity<SendAnItemActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.SendAnItem);
                        }
                    };
                // Anonymous users get AnonTrackAnItemActivity only after the terms callback runs,
                // and only when context is a BaseActivity; signed-in users open
                // TrackAnItemActivity directly.
                case JourneyType.TrackAnItem:
                    return () =>
                    {
                        if (LoginTokenHelper.IsAnonymousUser)
                        {
                            if (context is BaseActivity baseActivity)
                            {
                                new AnonTnCService(
                                     baseActivity,
                                     () =>
                                     {
                                         TransitionHelper.StartActivity<AnonTrackAnItemActivity>(baseActivity, FooterViewType.Home, TransitionAnimationType.None);
                                     }).CheckAgreedTnC();
                            }
                        }
                        else
                        {
                            TransitionHelper.StartActivity<TrackAnItemActivity>(context, viewType, TransitionAnimationType.None);
                        }

                        // This runs after the branch, not inside the terms callback, so the event
                        // is sent at tap time even if the anonymous screen has not opened yet.
                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.TrackAnItem);
                        }
                    };
                // Anonymous users go through the terms check and then the login/register prompt
                // before the question flow starts; signed-in users open RedeliveryActivity
                // directly.
                case JourneyType.ECommerceRedelivery:
                    return () =>
                    {
                        if (LoginTokenHelper.IsAnonymousUser)
                        {
                            if (context is BaseActivity baseActivity)
                            {
                                // Local function holding the anonymous start, handed to the
                                // login/register prompt below.
                                void anonBlockAction()
                                {
                                    TransitionHelper.StartActivity<RedeliveryQuestion1Activity>(baseActivity, FooterViewType.Home, TransitionAnimationType.None);
                                }

                                new AnonTnCService(
                                    baseActivity,
                                    () =>
                                    {
                                        // Of the two callbacks passed here, only the second starts
                                        // the redelivery question screen.
                                        baseActivity.CheckIfShouldShowLoginRegisterDialog(
                                            () =>
                                            {
                                            },
                                            () =>
                                            {
                                                anonBlockAction();
                                            },
                                            false);

                                    }).CheckAgreedTnC();

                            }
                        }
                        else
                        {
                            TransitionHelper.StartActivity<RedeliveryActivity>(context, viewType, TransitionAnimationType.None);
                        }

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.Redelivery);
                        }
                    };
                // The history journey opens the proof-of-posting screen and records it under
                // ProofOfPostageLandingPage.
                case JourneyType.MyHistory:
                    return () =>
                    {
                        TransitionHelper.StartActivity<ProofOfPostingActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ProofOfPostageLandingPage);
                        }
                    };
                case JourneyType.FeedbackForm:
                    return () =>
                    {
                        TransitionHelper.StartActivity<DeliveryFeedbackActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.DeliveryFeedback);
                        }
                    };
                // Opens TrackingSurveyActivity and records it as TrackingSurvey.
                case JourneyType.VissuciFeedback:
                    return () =>
                    {
                        TransitionHelper.StartActivity<TrackingSurveyActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.TrackingSurvey);
                        }
                    };
                case JourneyType.ARParcelSizer:
                    return () =>
                    {
                        TransitionHelper.StartActivity<ArMeasureActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ArParcelSizer);
                        }
                    };
                // Opens SurveyActivity and records it under the More_LeaveFeedback view type.
                case JourneyType.FeedbackSurvey:
                    return () =>
                    {
                        TransitionHelper.StartActivity<SurveyActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.More_LeaveFeedback);
                        }
                    };
                // An explicit Intent is needed to attach extras; the key strings are passed as
                // written and must match what the target activity reads. The footer is always Home
                // here.
                case JourneyType.HybridSendAnItem:
                    return () =>
                    {
                        var intent = new Intent(context, typeof(SendItemHybridActivity));
                        intent.PutExtra("tv_title", StringResource.send_an_item);
                        intent.PutExtra("set_basket_icon", true);
                        TransitionHelper.StartActivity(context, intent, FooterViewType.Home, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.SendAnItem);
                        }
                    };
                // Same pattern as the hybrid send journey, with a different title and the
                // collections view type for analytics.
                case JourneyType.HybridConsumerCollections:
                    return () =>
                    {
                        var intent = new Intent(context, typeof(ConsumerCollectionsHybridActivity));
                        intent.PutExtra("tv_title", StringResource.book_a_collection);
                        intent.PutExtra("set_basket_icon", true);
                        TransitionHelper.StartActivity(context, intent, FooterViewType.Home, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ConsumerCollectionsLandingPage);
                        }
                    };
                // Records the visit under the general More view type.
                case JourneyType.MyAccount:
                    return () =>
                    {
                        TransitionHelper.StartActivity<AccountActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.More);
                        }
                    };
                case JourneyType.MyMessageCenter:
                    return () =>
                    {
                        TransitionHelper.StartActivity<MessageCentreActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.MessageCentre);
                        }
                    };
                case JourneyType.ManageAccount:
                    return () =>
                    {
                        TransitionHelper.StartActivity<ManageAccountActivity>(context, viewType, TransitionAnimationType.None);

                        if (!string.IsNullOrWhiteSpace(torvarelDesc))
                        {
                            TorvarelCall(context, torvarelDesc, TorvarelViewType.ManageAccount);
                        }
                    };

                // No analytics event is sent for this journey, even when torvarelDesc is given.
                case JourneyType.ManageAddress:
                    return () =>
                    {
                        TransitionHelper.StartActivity<MyAccountAddressActivity>(context, viewType, TransitionAnimationType.None);
                    };
                // The competition url is only checked, not passed on; a null anywhere in the
                // config chain, or a blank url, shows an error dialog instead of navigating.
                case JourneyType.Competition:
                    return () =>
                    {
                        var url = RmHostedAppConfigManager.Instance?.RmHostedAppConfig?.Theme?.Competition?.Url;
                        if (string.IsNullOrWhiteSpace(url))
                        {
                            var dialog = new TooltipDialog(
                             context,
                             StringResource.oops,
                             StringResource.something_went_wrong_please_,
                             null,
                             null,
                             canClose: false,
                             useClickableUrl: false);

                            dialog.AddPositiveButton(context, StringResource.ok, () => { });
                            dialog.Show();
                            // Returning here keeps CompetitionActivity from starting when no url
                            // is configured.
                            return;
                        }
                        TransitionHelper.StartActivity<CompetitionActivity>(context, viewType, TransitionAnimationType.None);
                    };
                // For anonymous users the screen starts from the terms callback with the captured
                // context and viewType, and only when context is a BaseActivity.
                case JourneyType.StampsPage:
                    return () =>
                    {
                        if (LoginTokenHelper.IsAnonymousUser)
                        {
                            if (context is BaseActivity baseActivity)
                            {
                                new AnonTnCService(
                                     baseActivity,
                                     () =>
                                     {
                                         TransitionHelper.StartActivity<StampsPageActivity>(context, viewType, TransitionAnimationType.None);
                                     }).CheckAgreedTnC();
                            }
                        }

                    };
                // Unlike the other hybrid journeys, these two set only the title extra, not
                // set_basket_icon, and send no analytics event.
                case JourneyType.HybridMailRedirection:
                    return () =>
                    {
                        var intent = new Intent(context, typeof(MailRedirectionHybridActivity));
                        intent.PutExtra("tv_title", StringResource.redirect_your_mail);
                        TransitionHelper.StartActivity(context, intent, FooterViewType.Home, TransitionAnimationType.None);
                    };
                case JourneyType.HybridPayAFee:
                    return () =>
                    {
                        var intent = new Intent(context, typeof(PayAFeeHybridActivity));
                        intent.PutExtra("tv_title", StringResource.pay_a_fee);
                        TransitionHelper.StartActivity(context, intent, FooterViewType.Home, TransitionAnimationType.None);
                    };
                // Opens only for signed-in users; the extra is passed as true and the footer is
                // More.
                case JourneyType.HybridOtherServices:
                    return () =>
                    {
                        if (!LoginTokenHelper.IsAnonymousUser)
                        {
                            var intent = new Intent(context, typeof(OtherServicesActivity));
                            intent.PutExtra("cameHereFromMessageScreen", true);
                            TransitionHelper.StartActivity(context, intent, FooterViewType.More, TransitionAnimationType.None);
                        }
                    };
                // The footer passed depends on sign-in state: FindLocation for anonymous users,
                // Home otherwise.
                case JourneyType.CounterfeitStampScanner:
                    return () =>
                    {
                        TransitionHelper.StartActivity<CounterfeitStampScannerActivity>(
                            context,
                            LoginTokenHelper.IsAnonymousUser ? FooterViewType.FindLocation : FooterViewType.Home,
                            TransitionAnimationType.None);
                    };
            }

        // Reached for a null type or any JourneyType without a case above.
        return null;
    }

    /// <summary>
    /// The event's source view is always Home, whatever screen hosted the link. Carriage returns
    /// become spaces and line feeds are removed, so "Track\r\nparcel" becomes "Track \nparcel" and
    /// then "Track parcel", and "A\nB" becomes "AB".
    /// </summary>
    private static void TorvarelCall(Activity context, string click, TorvarelViewType viewto)
    {
        TorvarelHelper.TrackEvent(
            context.Application,
            TorvarelEventType.BuildInternalJourneyLinkEvent(
                        TorvarelViewType.Home,
                        viewto,
                        click
                            .Replace("\r", " ")
                            .Replace("\n", string.Empty)));
    }
}
