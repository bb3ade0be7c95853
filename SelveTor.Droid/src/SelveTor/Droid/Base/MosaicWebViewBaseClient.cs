/*
 * A WebViewClient that hides an optional loading dialog when pages finish and turns HTTP errors on
 * the page's own URL into a dialog that closes the activity. It also decides which link taps stay
 * inside the WebView. OnPageStarted records the page URL, ShouldInterceptRequest compares each
 * request against it to set IgnoreError, and OnReceivedHttpError reads that flag, so the three
 * share state in that order. ShouldOverrideUrlLoading hands mail, PDF and off-domain links to
 * other apps, and keeps listed hosts and same-domain links in place.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Text;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;

namespace SelveTor.Droid.Base;

public class MosaicWebViewBaseClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null) : WebViewClient
{
    protected readonly Activity Activity = activity;
    protected readonly LoadingDialog LoadingDialog = loadingDialog;
    /// <summary>
    /// True when the latest intercepted request is not the URL recorded by OnPageStarted, so errors
    /// from sub-resources are not shown.
    /// </summary>
    protected bool IgnoreError;
    private string _initialUrl;

    private readonly string _textToAppend = textToAppend;

    public override void OnPageFinished(WebView view, string url)
    {
        base.OnPageFinished(view, url);

        LoadingDialog?.Hide();

        // Only a URL containing the about-app file name gets the extra text, passed to a page-side
        // appendText function after loading.
        if (url != null && view != null && url.Contains(StringResource.about_app_file_name,
                System.StringComparison.OrdinalIgnoreCase))
        {
            view.LoadUrl("javascript:appendText('" + _textToAppend + "')");
        }
    }


    public override void OnReceivedHttpError(WebView view, IWebResourceRequest request,
        WebResourceResponse errorResponse)
    {
        base.OnReceivedHttpError(view, request, errorResponse);

        if (!IgnoreError)
        {
            IgnoreError = false;
            ShowErrorAsync();
        }
    }

    public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
    {
        if (request != null)
        {
            IgnoreError = _initialUrl != request.Url?.ToString();
        }

        return base.ShouldInterceptRequest(view, request);
    }

    /// <summary>
    /// Runs synchronously: hides the loading dialog, then shows an OK dialog whose action finishes
    /// the activity.
    /// </summary>
    protected void ShowErrorAsync()
    {
        LoadingDialog?.Hide();

        TooltipDialog.ShowOkDialog(Activity, null,
            StringResource.sorry_there_was_a_problem_, Activity.Finish);
    }

    /// <summary>
    /// False lets the WebView load the URL itself, and true means it was handled here. The checks
    /// run in order, so mailto and .pdf links are handed off before any host rule applies.
    /// </summary>
    public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
    {
        if (request?.Url == null)
        {
            return false;
        }

        if (request.Url.ToString().StartsWith("mailto", System.StringComparison.OrdinalIgnoreCase))
        {
            var intent = new Intent(Intent.ActionSendto);
            intent.SetData(Android.Net.Uri.Parse(request.Url.ToString()));
            TransitionHelper.StartActivity(Activity, Intent.CreateChooser(intent, "Send Email Via"),
                FooterViewType.None, TransitionAnimationType.None);

            return true;
        }

        if (request.Url.ToString().EndsWith(".pdf", System.StringComparison.OrdinalIgnoreCase))
        {
            TransitionHelper.StartActivity(Activity, new Intent(Intent.ActionView, request.Url),
                FooterViewType.None, TransitionAnimationType.None);

            return true;
        }

        if (request.Url.ToString().StartsWith("http://", System.StringComparison.OrdinalIgnoreCase))
        {
            LinkHelper.OpenUrl(Activity, "https://" + request.Url.ToString().Substring("http://".Length));

            return true;
        }

        if (IsHostOrSubdomain(request.Url.Host, "feedback.inmoment.eu"))
        {
            return false;
        }

        if (request.Url.Path?.Contains("app-feedback-confirmation-page", System.StringComparison.OrdinalIgnoreCase) == true)
        {
            return false;
        }

        if (IsHostOrSubdomain(request.Url.Host, "group-site.example") &&
            request.Url.Path?.StartsWith("/en/site/accessibility/",
                System.StringComparison.OrdinalIgnoreCase) == true)
        {
            return false;
        }

        if (request.Url.ToString().StartsWith("torvarel://", System.StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // A link whose domain matches the WebView's original URL loads in place. Anything else
        // goes to the leave-app confirmation.
        if (view != null && view.OriginalUrl != null)
        {
            if (request?.Url != null && IsDomainMatch(view.OriginalUrl, request.Url.ToString()))
            {
                return false;
            }

        }

        OpenLinkInExternalBrowser(request.Url.ToString());
        return true;
    }

    public override void OnPageStarted(WebView view, string url, Bitmap favicon)
    {
        _initialUrl = url;
        base.OnPageStarted(view, url, favicon);
    }

    /// <summary>
    /// Nothing opens until the user confirms. Continue appends parameters via LinkHelper and starts
    /// the browser intent, and Cancel does nothing.
    /// </summary>
    protected void OpenLinkInExternalBrowser(string url)
    {
        var tooltipDialog = new TooltipDialog(Activity, StringResource.leave_the_selvetor_app,
            StringResource.this_link_takes_you_out_);
        tooltipDialog.AddPositiveButton(Activity,
            StringResource.continue_, () =>
            {
                url = LinkHelper.AppendUrlParameters(url);
                Intent browserIntent = LinkHelper.GetBrowserIntent(url);
                Activity.StartActivity(browserIntent);
            });
        tooltipDialog.AddNegativeButton(Activity, StringResource.cancel, () => { });
        tooltipDialog.Show();
    }

    protected bool IsDomainMatch(string url, string redirectUrl)
    {
        string originalDomain = GetDomain(url);
        string redirectDomain = GetDomain(redirectUrl);

        return originalDomain != null &&
               originalDomain.Equals(redirectDomain, System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// For example.org, both example.org and a.example.org are true. The leading dot makes
    /// badexample.org false.
    /// </summary>
    private static bool IsHostOrSubdomain(string host, string domain)
    {
        return host != null &&
               (host.Equals(domain, System.StringComparison.OrdinalIgnoreCase) ||
                host.EndsWith("." + domain, System.StringComparison.OrdinalIgnoreCase));
    }

    private string GetDomain(string url)
    {
        var regex = @"(?:https?:\/\/)?(?:www\.)?([^\/:]+)";
        var match = System.Text.RegularExpressions.Regex.Match(url, regex);

        if (match.Success)
        {
            return match.Groups[1].Value;
        }

        return null;
    }
}
