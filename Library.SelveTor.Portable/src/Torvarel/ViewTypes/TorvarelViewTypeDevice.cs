/*
 * Describes a device-level view with no template or step. Its three error properties each call
 * NetworkError.BuildError again on every read, with the "Device" application name, codes 1 to 3,
 * their own string resource and the connection-error category.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeDevice : TorvarelViewType
	{
		public override string PageApplicationName => "Device";

		public override TorvarelTemplateType PageTemplate => null;

		public override string PageApplicationStep => null;

		public NetworkError ErrorNoInternet => NetworkError.BuildError(PageApplicationName, 1, StringResource.error_no_internet_detected, TorvarelErrorTypeCategory.ConnectionError);

		public NetworkError ErrorWeakInternet => NetworkError.BuildError(PageApplicationName, 2, StringResource.error_weak_internet_connection, TorvarelErrorTypeCategory.ConnectionError);

		public NetworkError ErrorConnectionFailure => NetworkError.BuildError(PageApplicationName, 3, StringResource.error_connection_failure, TorvarelErrorTypeCategory.ConnectionError);
	}
}
