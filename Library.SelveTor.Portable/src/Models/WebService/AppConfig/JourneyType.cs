namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// Collections is 1 and each later member adds one, ending at CounterfeitStamps = 23; inserting
    /// a member renumbers everything after it. The journeys after CounterfeitStamps follow on from
    /// 24 (ConsumerCollections) to 48 (CounterfeitStampScanner).
    /// </summary>
    public enum JourneyType
    {
        Collections = 1,
        SNY,
        Send,
        Tracking,
        Redelivery,
        Epop,
        ParcelSizer,
        DeliverySurvey,
        TrackingSurvey,
        Feedback,
        SendAnItemStep1,
        BookACollectionStep1,
        More,
        MessageCentre,
        MyAccount,
        MyAccountAddress,
        Competition,
        Stamps,
        CustomAppIcon,
        MailRedirection,
        PayAFee,
        Services,
        CounterfeitStamps,
        ConsumerCollections,
        CollectOnADate,
        Export,
        FindLocation,
        ServicesNearYou,
        SendAnItem,
        TrackAnItem,
        RedeliverANewDate,
        ECommerceRedelivery,
        ProofOfPostage,
        MyHistory,
        FeedbackForm,
        VissuciFeedback,
        FeedbackSurvey,
        ARParcelSizer,
        HybridSendAnItem,
        HybridConsumerCollections,
        MyMessageCenter,
        ManageAccount,
        ManageAddress,
        StampsPage,
        HybridMailRedirection,
        HybridPayAFee,
        HybridOtherServices,
        CounterfeitStampScanner
    }
}
