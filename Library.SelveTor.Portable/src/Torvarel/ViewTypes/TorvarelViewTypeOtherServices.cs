/*
 * Describes the Other Services options screen: its page data and six TorvarelEventType values, one
 * for each service entry, each built in the constructor from this view and a fixed event name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeOtherServices : TorvarelViewType
    {
        public override string PageApplicationName => "OtherServices";
        /// <summary>
        /// The step reads PageApplicationName, so both are "OtherServices"; a subclass that
        /// overrides the name would change the step as well.
        /// </summary>
        public override string PageApplicationStep => this.PageApplicationName;
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
        public override string[] Tags => new[] {"OtherServices"};

        /// <summary>
        /// These are get-only auto-properties, so they can be assigned only in the constructor and
        /// stay fixed for the life of the view.
        /// </summary>
        public TorvarelEventType ProofOfPostageEvent { get;  }

        public TorvarelEventType RedeliveryEvent { get; }

        public TorvarelEventType RedirectionEvent { get; }

        public TorvarelEventType PayAFeeEvent { get; }

        public TorvarelEventType ShopEvent { get; }

        public TorvarelEventType ParcelSizerEvent { get; }

        public TorvarelViewTypeOtherServices()
        {
            ProofOfPostageEvent = TorvarelEventType.BuildEvent(this, "ProofOfPostage");
            RedeliveryEvent = TorvarelEventType.BuildEvent(this, "Redelivery");
            PayAFeeEvent = TorvarelEventType.BuildEvent(this, "PayAFee");
            RedirectionEvent = TorvarelEventType.BuildEvent(this, "Redirection");
            ShopEvent = TorvarelEventType.BuildEvent(this, "Shop");
            ParcelSizerEvent = TorvarelEventType.BuildEvent(this, "ParcelSizer");
        }

    }
}
