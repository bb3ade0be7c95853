// Stand-in for MAUI: namespaces that the app imports without calling any member in them (web authentication,
// and the platform helpers of MAUI core and controls). Each holds one empty class so that the imports compile.
namespace Microsoft.Maui.Authentication
{
    public static class WebAuthenticator
    {
    }
}

namespace Microsoft.Maui.Platform
{
    public static class ViewExtensions
    {
    }
}

namespace Microsoft.Maui.Controls.Platform
{
    public static class Extensions
    {
    }
}
