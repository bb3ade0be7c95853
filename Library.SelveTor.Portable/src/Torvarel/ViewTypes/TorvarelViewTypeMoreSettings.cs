/*
 * Defines two Account-area screens as TorvarelViewType subclasses: the settings options page,
 * whose constructor builds three named events, and a visitor-ID page that only sets its page name,
 * step, template and tags and declares no events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeMoreSettings:TorvarelViewType
    {
        public override string PageApplicationName => "Account";
        public override string PageApplicationStep => "Settings";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
        public override string[] Tags => new []{"Account", "Settings"};

        public TorvarelEventType ChangeConsentPreferencesEvent { get;  }
        
        public TorvarelEventType BiometricsLoginEvent { get;  }

        public TorvarelEventType VisitorIdEvent { get;  }

        public TorvarelViewTypeMoreSettings()
        {
            ChangeConsentPreferencesEvent = TorvarelEventType.BuildEvent(this, "ChangeConsentPreferences");
            BiometricsLoginEvent = TorvarelEventType.BuildEvent(this, "BiometricsLogin");
            // The visitor ID tap opens the screen described by
            // TorvarelViewTypeMoreSettingsVisitorId below.
            VisitorIdEvent = TorvarelEventType.BuildEvent(this, "VisitorId");
        }
    }

    /// <summary>
    /// Shares the PageApplicationName "Account" and the Options template with the settings page;
    /// its tags add "VisitorId" to the settings tags, and its step is "VisitorId" instead of
    /// "Settings".
    /// </summary>
    public class TorvarelViewTypeMoreSettingsVisitorId: TorvarelViewType
    {
        public override string PageApplicationName => "Account";
        public override string[] Tags => new[] { "Account", "Settings", "VisitorId" };
        public override string PageApplicationStep => "VisitorId";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }
}
