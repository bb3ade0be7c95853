/*
 * Lets the binding runtime find managed types for Java classes in five com/torvarel packages.
 * RegisterPackages gives TypeManager the package names, each paired with one lookup delegate. When
 * a class in one of those packages needs a managed type, its delegate fills that package's mapping
 * table on first use and passes it to Lookup, which resolves the entry to a Type. These delegates
 * are reached only after RegisterPackages has run.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Per-package tables of "javaName:managedName" entries. Each stays null until the first
		/// lookup for its package fills it.
		/// </summary>
		static string[] package_com_torvarel_core_events_mappings;
		static string[] package_com_torvarel_core_messaging_mappings;
		static string[] package_com_torvarel_core_network_mappings;
		static string[] package_com_torvarel_core_persistence_mappings;
		static string[] package_com_torvarel_dispatcher_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are matched by position: the package at index i is served by the
			// delegate at index i. Adding a package means adding both entries at the same index.
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{ "com/torvarel/core/events",  "com/torvarel/core/messaging",  "com/torvarel/core/network",  "com/torvarel/core/persistence",  "com/torvarel/dispatcher" },
					new global::System.Converter<string, global::System.Type>[]{ lookup_com_torvarel_core_events_package,  lookup_com_torvarel_core_messaging_package,  lookup_com_torvarel_core_network_package,  lookup_com_torvarel_core_persistence_package,  lookup_com_torvarel_dispatcher_package }
			);
		}

		/// <summary>
		/// Silences the trimming analyzer's IL2057 warning, which Type.GetType raises when its
		/// argument is not a name known at build time. Here the name comes from the mapping tables.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static global::System.Type? Lookup(string[] mappings, string javaType)
		{
			// Null when javaType has no entry in mappings; in that case Type.GetType is skipped
			// and null is returned.
			string? t = global::Java.Interop.TypeManager.LookupTypeMapping(mappings, javaType);
			if (t is null)
				return null;
			return global::System.Type.GetType(t);
		}

		static global::System.Type? lookup_com_torvarel_core_events_package (string klass)
		{
			// The table is built only on the first call; later calls reuse the same array.
			if (package_com_torvarel_core_events_mappings == null) {
				package_com_torvarel_core_events_mappings = new string[] {
					"com/torvarel/core/events/EventTrigger$Companion:Com.Torvarel.Core.Events.IEventTrigger/Companion",
				};
			}
			return Lookup(package_com_torvarel_core_events_mappings, klass);
		}

		static global::System.Type? lookup_com_torvarel_core_messaging_package (string klass)
		{
			if (package_com_torvarel_core_messaging_mappings == null) {
				package_com_torvarel_core_messaging_mappings = new string[] {
					"com/torvarel/core/messaging/ActivityObserverListener$DefaultImpls:Com.Torvarel.Core.Messaging.IActivityObserverListener/DefaultImpls",
				};
			}
			return Lookup(package_com_torvarel_core_messaging_mappings, klass);
		}

		static global::System.Type? lookup_com_torvarel_core_network_package (string klass)
		{
			if (package_com_torvarel_core_network_mappings == null) {
				package_com_torvarel_core_network_mappings = new string[] {
					"com/torvarel/core/network/NetworkClient$DefaultImpls:Com.Torvarel.Core.Network.INetworkClient/DefaultImpls",
				};
			}
			return Lookup(package_com_torvarel_core_network_mappings, klass);
		}

		static global::System.Type? lookup_com_torvarel_core_persistence_package (string klass)
		{
			if (package_com_torvarel_core_persistence_mappings == null) {
				package_com_torvarel_core_persistence_mappings = new string[] {
					"com/torvarel/core/persistence/DataLayer$DefaultImpls:Com.Torvarel.Core.Persistence.IDataLayer/DefaultImpls",
				};
			}
			return Lookup(package_com_torvarel_core_persistence_mappings, klass);
		}

		/// <summary>
		/// For "com/torvarel/dispatcher/Dispatch$Keys", the second entry below matches, and its
		/// managed name "Com.Torvarel.Dispatcher.IDispatch/Keys" goes to Type.GetType. A class with
		/// no entry in this table yields null.
		/// </summary>
		static global::System.Type? lookup_com_torvarel_dispatcher_package (string klass)
		{
			if (package_com_torvarel_dispatcher_mappings == null) {
				package_com_torvarel_dispatcher_mappings = new string[] {
					"com/torvarel/dispatcher/Dispatch$DefaultImpls:Com.Torvarel.Dispatcher.IDispatch/DefaultImpls",
					"com/torvarel/dispatcher/Dispatch$Keys:Com.Torvarel.Dispatcher.IDispatch/Keys",
				};
			}
			return Lookup(package_com_torvarel_dispatcher_mappings, klass);
		}
	}
}
