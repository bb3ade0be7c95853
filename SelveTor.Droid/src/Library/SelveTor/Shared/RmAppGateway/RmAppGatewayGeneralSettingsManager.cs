/*
 * Holds three general settings flags in one process-wide shared instance, reached through
 * Instance. Init copies the flags from a web-service settings object and can raise
 * ConfigSettingsUpdated so listeners re-read them.
 */
using System;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Shared.RmAppGateway
{
	public class RmAppGatewayGeneralSettingsManager
	{
		private static RmAppGatewayGeneralSettingsManager _instance;
		public EventHandler ConfigSettingsUpdated;

		public bool ShowDeliveryPreferencesMenuOption { get; set; }
		public bool EnableCancelCollectionCharge { get; set; }
		public bool ShowDeliveryPreferencesAccessibility { get; set; }

		/// <summary>
		/// A null settings object leaves the earlier flag values in place and raises no event.
		/// Non-null settings always overwrite all three flags, but the event fires only when
		/// isConfigSettingsUpdate is true.
		/// </summary>
		public void Init(RmAppGatewayGeneralSettings rmAppGatewayGeneralSettings, bool isConfigSettingsUpdate)
		{
			if (rmAppGatewayGeneralSettings != null)
			{
				ShowDeliveryPreferencesMenuOption = rmAppGatewayGeneralSettings.ShowDeliveryPreferencesMenuOption;
				EnableCancelCollectionCharge = rmAppGatewayGeneralSettings.EnableCancelCollectionCharge;
				ShowDeliveryPreferencesAccessibility = rmAppGatewayGeneralSettings.ShowDeliveryPreferencesAccessibility;

				if (isConfigSettingsUpdate)
				{
					ConfigSettingsUpdated?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Created lazily on first read; every later read returns that same object.
		/// </summary>
		public static RmAppGatewayGeneralSettingsManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new RmAppGatewayGeneralSettingsManager();
				}
				return _instance;
			}
		}
	}
}
