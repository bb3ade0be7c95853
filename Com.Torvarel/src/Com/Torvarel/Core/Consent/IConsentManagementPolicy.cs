using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Consent {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.consent']/interface[@name='ConsentManagementPolicy']"
	[Register ("com/torvarel/core/consent/ConsentManagementPolicy", "", "Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker")]
	public partial interface IConsentManagementPolicy : IJavaObject, IJavaPeerable {

		/// <summary>
		/// ()Z marks a Java boolean getter. The handler name points at the invoker that dispatches
		/// the call.
		/// </summary>
		bool ConsentLoggingEnabled {
			[Register ("getConsentLoggingEnabled", "()Z", "GetGetConsentLoggingEnabledHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		string ConsentLoggingEventName {
			[Register ("getConsentLoggingEventName", "()Ljava/lang/String;", "GetGetConsentLoggingEventNameHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		string CookieUpdateEventName {
			[Register ("getCookieUpdateEventName", "()Ljava/lang/String;", "GetGetCookieUpdateEventNameHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// Another boolean getter. Its value comes from the Java implementation on every read.
		/// </summary>
		bool CookieUpdateRequired {
			[Register ("getCookieUpdateRequired", "()Z", "GetGetCookieUpdateRequiredHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// Returns the ConsentExpiry wrapper. That type's constructor is internal, so callers
		/// outside this assembly only obtain it from Java.
		/// </summary>
		global::Com.Torvarel.Core.Consent.ConsentExpiry DefaultConsentExpiry {
			[Register ("getDefaultConsentExpiry", "()Lcom/torvarel/core/consent/ConsentExpiry;", "GetGetDefaultConsentExpiryHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// This property has both a getter and a setter, and each accessor is registered to its own
		/// Java method.
		/// </summary>
		global::Com.Torvarel.Core.Consent.UserConsentPreferences UserConsentPreferences {
			[Register ("getUserConsentPreferences", "()Lcom/torvarel/core/consent/UserConsentPreferences;", "GetGetUserConsentPreferencesHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] get;
			// The setter signature (Lcom/torvarel/core/consent/UserConsentPreferences;)V takes the
			// wrapper object and returns void.
			[Register ("setUserConsentPreferences", "(Lcom/torvarel/core/consent/UserConsentPreferences;)V", "GetSetUserConsentPreferences_Lcom_torvarel_core_consent_UserConsentPreferences_Handler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.consent']/interface[@name='ConsentManagementPolicy']/method[@name='policyStatusInfo' and count(parameter)=0]"
		[Register ("policyStatusInfo", "()Ljava/util/Map;", "GetPolicyStatusInfoHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")]
		global::System.Collections.Generic.IDictionary<string, Java.Lang.Object> PolicyStatusInfo ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.consent']/interface[@name='ConsentManagementPolicy']/method[@name='shouldDrop' and count(parameter)=0]"
		[Register ("shouldDrop", "()Z", "GetShouldDropHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")]
		bool ShouldDrop ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.consent']/interface[@name='ConsentManagementPolicy']/method[@name='shouldQueue' and count(parameter)=0]"
		[Register ("shouldQueue", "()Z", "GetShouldQueueHandler:Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker, Torvarel.Platform.Droid")]
		bool ShouldQueue ();
	}
}
