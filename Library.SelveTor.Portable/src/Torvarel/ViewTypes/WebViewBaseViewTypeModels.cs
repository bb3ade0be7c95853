using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Tracked Item Delivery Feedback for the <see cref="TorvarelTemplateType.FeedbackPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackedItemDeliveryFeedback : TorvarelViewType
    {
        /// <summary>
        /// This view derives from TorvarelViewType, not WebViewBase, so it sets the template, name
        /// and step itself.
        /// </summary>
        public override string[] Tags => new[] { "Account", "LeaveFeedback", "DeliveryFeedback" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.FeedbackPage;
        public override string PageApplicationName => "Feedback";
        public override string PageApplicationStep => "TrackedItemDeliveryFeedback";
    }

    /// <summary>
    /// DeliveryFeedBack for the <see cref="TorvarelTemplateType.WebViewPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeDeliveryFeedback : WebViewBase
    {
        /// <summary>
        /// Only the name, tags, breadcrumb and menu tree are set here. Everything else comes from
        /// WebViewBase.
        /// </summary>
        public override string PageApplicationName => "DeliveryFeedBack";
        public override string[] Tags => new[] { "DeliveryFeedBack" };

        /// <summary>
        /// No breadcrumb and no menu tree are reported for this page.
        /// </summary>
        public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

        public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;


    }

    /// <summary>
    /// TrackingSurvey for the <see cref="TorvarelTemplateType.WebViewPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackingSurvey : WebViewBase
    {
        /// <summary>
        /// Same shape as the delivery feedback web view. Only the name and the tag differ.
        /// </summary>
        public override string PageApplicationName => "TrackingSurvey";
        public override string[] Tags => new[] { "TrackingSurvey" };

        public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

        public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;
    }

    /// <summary>
    /// BarcodedStampsFeedback for the <see cref="TorvarelTemplateType.WebViewPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeBarcodedStampsFeedback : WebViewBase
    {
        /// <summary>
        /// Same shape as the other web views: own name and tag, with no breadcrumb or tree.
        /// </summary>
        public override string PageApplicationName => "BarcodedStampsFeedback";
        public override string[] Tags => new[] { "BarcodedStampsFeedback" };

        public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

        public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;
    }

    /// <summary>
    /// Redirection for the <see cref="TorvarelTemplateType.WebViewPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeRedirection : WebViewBase
    {
        /// <summary>
        /// Same shape as the other web views: own name and tag, with no breadcrumb or tree.
        /// </summary>
        public override string PageApplicationName => "Redirection";
        public override string[] Tags => new[] { "Redirection" };

        public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

        public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;
    }
}
